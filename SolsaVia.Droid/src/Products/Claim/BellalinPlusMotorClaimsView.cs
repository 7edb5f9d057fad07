using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Droid.Views.Claim;

namespace SolsaVia.Droid.Views.Products.Claim
{
    /// <summary>
    /// Bellalin Plus motor claims: call the claims line or a glass-only claim with a repair partner
    /// (the motor claims layout without its claim-online button).
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class BellalinPlusMotorClaimsView : ClaimsView<BellalinPlusMotorClaimsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetUpMotorClaims(ViewTitleStrings.BellalinPlusMotorClaimsTitle, vm => vm.CallCommand, vm => vm.GlassOnlyClaimsCommand);
            FindViewById<Button>(Resource.Id.button_claim_online).Visibility = ViewStates.Gone;
        }
    }
}
