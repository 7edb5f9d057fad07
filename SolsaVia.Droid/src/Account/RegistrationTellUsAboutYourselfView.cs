/*
 * Portrait activity for the tell-us-about-yourself registration step, using the light primary
 * theme and the details element factory. AssignControls installs the toolbar with an up arrow and
 * the view model's title, and registers only the general section in the controls model.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class RegistrationTellUsAboutYourselfView : ElementBasedView<RegistrationTellUsAboutYourselfViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.RegistrationTellUsAboutYourselfView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Installs the layout toolbar so that SupportActionBar below refers to it.
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // Both settings are skipped when no action bar is present.
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
        }
    }
}
