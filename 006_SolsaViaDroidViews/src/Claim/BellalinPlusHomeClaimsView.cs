using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Google.Android.Material.Button;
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
    public class BellalinPlusHomeClaimsView : BaseSolsaViaView<BellalinPlusHomeClaimsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_claims_call);

            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.BellalinPlusHomeClaimsTitle;

            FindViewById<TextView>(Resource.Id.claims_call_header).Text = SupportStrings.Claims;
            FindViewById<TextView>(Resource.Id.claims_call_description).Text = ClaimsStrings.CallUsTimes;
            var callButton = FindViewById<MaterialButton>(Resource.Id.claims_call_button);
            callButton.Text = string.Format(SupportStrings.TabletContactUsFormat, PhoneNumberStrings.BellalinPlusHomeClaimsNumber);
            callButton.Click += (sender, e) => ViewModel.CallCommand.ExecuteAsync();
        }
    }
}
