/*
 * Shows a portrait app-update-required screen whose layout, title and element content come from
 * its view model through the element-based base view. AssignControls makes the layout's toolbar
 * the action bar before titling it, because SupportActionBar is only available after that call.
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
    public class AppUpdateRequiredView : BaseSolsaViaElementBasedView<AppUpdateRequiredViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);
       
        protected override int LayoutId => Resource.Layout.screen_app_update_required;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewModel.Title;
            }

            // Slots 0 and 1 receive the layout's primary and secondary collection views, in that
            // order.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_primary);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_secondary);
        }
    }
}
