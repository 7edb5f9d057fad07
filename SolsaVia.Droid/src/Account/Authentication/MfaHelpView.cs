/*
 * Portrait activity that shows the view model's title and a single element collection. It has no
 * up button, and both the back press and the right-hand close item call AppViewModel.Close. The
 * base view takes the layout and element factory from the properties below.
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
    public class MfaHelpView : BaseSolsaViaElementBasedView<MfaHelpViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaHelp;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewModel.Title;
            }

            // Only slot 0 is filled, as this layout is given a single collection holder.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
        }

        /// <summary>
        /// The base is not called, so closing is left entirely to the view model.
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
            // Returning true consumes the close item; other items go to the base.
            if (item.ItemId == Resource.Id.mnuRightClose)
            {
                AppViewModel.Close();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
