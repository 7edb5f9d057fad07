/*
 * Portrait activity that shows the view model's title with an up button and two element
 * collections. A back press and the close item both call AppViewModel.Close, so these exits go
 * through the view model. AssignControls connects the toolbar and registers the main and static
 * collection views. The base element view then fills those collections.
 */
using Android.Content.PM;
using Android.OS;
using Android.App;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class MfaDeactivationView: BaseSolsaViaElementBasedView<MfaDeactivationViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaDeactivation;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // The up button is enabled here, but its item is not matched in
                // OnOptionsItemSelected and so reaches base.OnOptionsItemSelected.
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Index 0 takes the main holder and index 1 the static holder.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);
        }

        /// <summary>
        /// The base is not called, so the activity's default back handling never runs.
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
            // Only the close item is handled here and reported as consumed; others go to the base.
            if (item.ItemId == Resource.Id.mnuRightClose)
            {
                AppViewModel.Close();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
