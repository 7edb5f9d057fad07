/*
 * Shows a portrait create-account screen built from view-model elements, with an up button and the
 * view model's title in the toolbar. Unlike the two-holder screens, AssignControls fills only slot
 * 0, with the primary collection view.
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
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class CreateAccountView : BaseSolsaViaElementBasedView<CreateAccountViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.screen_create_account;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // Both the up arrow and the title need the action bar that was installed on the
                // line above.
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_primary);
        }
    }
}
