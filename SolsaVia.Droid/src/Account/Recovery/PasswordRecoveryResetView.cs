/*
 * Portrait activity for the password reset step. AssignControls installs the toolbar with the view
 * model's title but no up arrow, and registers the general and actions sections. The options menu
 * offers a single close item, which sends the user to login rather than back a step.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account.Recovery;

namespace SolsaVia.Droid.Views.Account.Recovery
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class PasswordRecoveryResetView : ElementBasedView<PasswordRecoveryResetViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.PasswordRecoveryResetView;
        
        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // Only the title is set, so this screen shows no up arrow.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
        
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates the close item into the toolbar menu, and returning true lets the menu
            // show.
            MenuInflater.Inflate(Resource.Menu.account_toolbar_close_item, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the close item is handled here; every other item id goes to the base handler.
            if (item.ItemId == Resource.Id.action_close)
            {
                // Because of the null-conditional call, a tap does nothing when there is no view
                // model, yet the item still counts as handled.
                ViewModel?.NavigateToLogin();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
