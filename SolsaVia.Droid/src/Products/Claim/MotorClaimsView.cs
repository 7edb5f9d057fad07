using Android.App;
using Android.OS;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Claim;
using SolsaVia.Droid.Views.Claim;

namespace SolsaVia.Droid.Views.Products.Claim
{
    /// <summary>
    /// Motor claims: call the claims line, a glass-only claim with a repair partner, or any other
    /// claim online.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class MotorClaimsView : ClaimsView<MotorClaimsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetUpMotorClaims(ViewTitleStrings.MotorClaimsTitle, vm => vm.CallCommand, vm => vm.GlassOnlyClaimsCommand);
            BindCommand(Resource.Id.button_claim_online, vm => vm.OtherClaimsCommand);
        }
    }
}
