using Android.App;
using Android.OS;
using Android.Widget;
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
            SetUpScreen(Resource.Layout.view_motor_claims, Resource.Id.app_bar, ViewTitleStrings.MotorClaimsTitle);

            BindingBuilder.Using<Button, MotorClaimsViewModel>().Bind(FindViewById<Button>(Resource.Id.button_call)).To(vm => vm.CallCommand).Apply();
            BindingBuilder.Using<Button, MotorClaimsViewModel>().Bind(FindViewById<Button>(Resource.Id.button_glass_claim)).To(vm => vm.GlassOnlyClaimsCommand).Apply();
            BindingBuilder.Using<Button, MotorClaimsViewModel>().Bind(FindViewById<Button>(Resource.Id.button_claim_online)).To(vm => vm.OtherClaimsCommand).Apply();
        }
    }
}
