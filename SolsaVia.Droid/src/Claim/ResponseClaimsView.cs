using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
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
    public class ResponseClaimsView : ClaimsView<ResponseClaimsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetUpClaimsCall(ViewTitleStrings.ResponseClaimsTitle, SupportStrings.LinesOpen24Hours,
                PhoneNumberStrings.ResponseClaimsNumber, () => ViewModel.ClaimsNumberCommand);

            var gasHeader = FindViewById<TextView>(Resource.Id.claims_call_second_header);
            gasHeader.Text = ClaimsStrings.GasEmergency;
            gasHeader.Visibility = ViewStates.Visible;
            SetUpCallButton(Resource.Id.claims_call_second_button, PhoneNumberStrings.ResponseNationalGasEmergencyServiceNumber,
                () => ViewModel.GasEmergencyNumberCommand).Visibility = ViewStates.Visible;
        }
    }
}
