/*
 * Shows a portrait screen whose layout, toolbar title and element content come from its view model
 * through the element-based base view. AssignControls makes the layout's toolbar the action bar,
 * titles it, then puts the primary and secondary collection views into holder slots 0 and 1.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class AccountLockedPasswordResetPromptView : BaseSolsaViaElementBasedView<AccountLockedPasswordResetPromptViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);
       
        protected override int LayoutId => Resource.Layout.screen_account_locked_password_reset;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // SupportActionBar only becomes available after this call, so the title is set
            // afterwards.
            this.SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewModel.Title;
            }

            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_primary);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_secondary);
        }
    }
}
