/*
 * Portrait activity offering biometric set-up, built on the element-based view. AssignControls
 * puts a drawable named by the view model into the header image when a drawable of that name is
 * found, then registers the general and actions sections.
 */
using Android.App;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    /// <summary>
    /// NoHistory keeps this activity off the back stack once the user leaves it, so Back from the
    /// next screen does not return here.
    /// </summary>
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light", NoHistory = true)]
    public class SetupBiometricsView : ElementBasedView<SetupBiometricsViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.SetupBiometricsView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // LoggedInIcon image
            if (Resources.TryGetDrawableByName(this, AppViewModel.ImageName, out var drawable))
            {
                // The image view is only looked up when the drawable lookup succeeds; otherwise it
                // keeps whatever the layout gives it.
                var imageView = FindViewById<ImageView>(Resource.Id.set_up_biometrics_image_view);
                imageView.SetImageDrawable(drawable);
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            // The actions section goes into its own slot next to the general section.
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
    }
}
