using Android.App;
using Android.Content.PM;
using Android.OS;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Claims;
using SolsaVia.Core.ViewModels.Claim;

namespace SolsaVia.Droid.Views.Claim
{
    /// <summary>
    /// How to claim on a Bellalin Plus home policy: one claims line, open all hours; the button runs
    /// the call command.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class BellalinPlusHomeClaimsView : ClaimsView<BellalinPlusHomeClaimsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetUpClaimsCall(ViewTitleStrings.BellalinPlusHomeClaimsTitle, ClaimsStrings.CallUsTimes,
                string.Format(SupportStrings.TabletContactUsFormat, PhoneNumberStrings.BellalinPlusHomeClaimsNumber), () => ViewModel.CallCommand);
        }
    }
}
