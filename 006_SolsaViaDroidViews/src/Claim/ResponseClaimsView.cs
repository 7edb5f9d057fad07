using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.Button;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Claims;
using SolsaVia.Core.ViewModels.Claim;

namespace SolsaVia.Droid.Views.Claim
{
    /// <summary>
    /// How to claim on a home emergency (Response) policy: the claims line, open all hours, and the
    /// national gas emergency line; each button runs its call command.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class ResponseClaimsView : BaseSolsaViaView<ResponseClaimsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_claims_call);

            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = ViewTitleStrings.ResponseClaimsTitle;

            FindViewById<TextView>(Resource.Id.claims_call_header).Text = SupportStrings.Claims;
            FindViewById<TextView>(Resource.Id.claims_call_description).Text = SupportStrings.LinesOpen24Hours;
            var claimsButton = FindViewById<MaterialButton>(Resource.Id.claims_call_button);
            claimsButton.Text = PhoneNumberStrings.ResponseClaimsNumber;
            claimsButton.Click += (sender, e) => ViewModel.ClaimsNumberCommand.ExecuteAsync();

            var gasHeader = FindViewById<TextView>(Resource.Id.claims_call_second_header);
            gasHeader.Text = ClaimsStrings.GasEmergency;
            gasHeader.Visibility = ViewStates.Visible;
            var gasButton = FindViewById<MaterialButton>(Resource.Id.claims_call_second_button);
            gasButton.Text = PhoneNumberStrings.ResponseNationalGasEmergencyServiceNumber;
            gasButton.Visibility = ViewStates.Visible;
            gasButton.Click += (sender, e) => ViewModel.GasEmergencyNumberCommand.ExecuteAsync();
        }
    }
}
