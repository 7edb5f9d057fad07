/*
 * Portrait activity showing the view model's title and two element collections. There is no up
 * button. Exit is routed through the view model, since a back press and the close menu item both
 * call AppViewModel.Close. The base view reads the layout and element factory and gets its
 * collection holders from AssignControls.
 */
using Android.Content.PM;
using Android.OS;
using Android.App;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class MfaActivationPromptView : BaseSolsaViaElementBasedView<MfaActivationPromptViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaActivationPrompt;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Only the title is set on the action bar; without an up button the close item is the
            // on-screen way out.
            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewModel.Title;
            }

            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);
        }

        /// <summary>
        /// Skipping the base call replaces default back navigation with the view model's close.
        /// </summary>
        public override void OnBackPressed()
        {
            AppViewModel.Close();
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.RightCloseMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            // The close item is consumed here with true; every other item is left to the base
            // handler.
            if (item.ItemId == Resource.Id.mnuRightClose)
            {
                AppViewModel.Close();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
