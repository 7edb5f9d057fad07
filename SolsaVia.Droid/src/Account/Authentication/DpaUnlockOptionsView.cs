/*
 * Portrait activity that shows the view model's title in a toolbar with an up button, its image,
 * and three element collections. The element-based base view takes the layout and element factory
 * from the two properties below. AssignControls wires the toolbar, loads the image and fills the
 * controls model with the collection views it should populate.
 */
using Android.Content.PM;
using Android.OS;
using Android.App;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class DpaUnlockOptionsView : BaseSolsaViaElementBasedView<DpaUnlockOptionsViewModel>
    {
        /// <summary>
        /// The expression body builds a new details factory on every read rather than caching one
        /// instance.
        /// </summary>
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.DpaUnlockOptions;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // The image view is looked up before the toolbar and receives the view model's image
            // below.
            ImageView imageView = (ImageView)FindViewById(Resource.Id.imageView);

            var toolbar = (AndroidX.AppCompat.Widget.Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // SupportActionBar can be null, so the up button and title are applied only when an
            // action bar exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // The activity itself is passed as the context for loading the view model's image
            // data.
            imageView.LoadImageData(ViewModel.ImageData, this, true);

            // Slot order matters: index 0 takes the main holder, 1 the static holder and 2 the
            // options holder, and each lookup yields null if the layout lacks that id.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);
            controlsModel.ElementsHolders[2] = FindViewById<ElementCollectionView>(Resource.Id.OptionsElementsHolder);
        }
    }
}
