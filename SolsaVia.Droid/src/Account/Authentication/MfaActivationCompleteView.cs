/*
 * Portrait activity that shows the view model's title in a toolbar and two element collections,
 * with no up button. Both the hardware back press and the close item in the right-hand menu call
 * AppViewModel.Close. Because of this, leaving the screen goes through the view model instead of
 * the activity's default back behaviour.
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
    public class MfaActivationCompleteView : BaseSolsaViaElementBasedView<MfaActivationCompleteViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaActivationComplete;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // No up button is enabled here, so the toolbar offers only the close item added in
            // OnCreateOptionsMenu.
            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewModel.Title;
            }

            // Index 0 takes the main holder and index 1 the static holder.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);
        }

        /// <summary>
        /// The base is not called, so default back handling never runs and closing is left to the
        /// view model.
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
            // Returning true marks the close item as handled; any other item falls through to the
            // base.
            if (item.ItemId == Resource.Id.mnuRightClose)
            {
                AppViewModel.Close();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
