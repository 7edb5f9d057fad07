/*
 * Portrait activity for the password recovery email step, built on the element-based view with the
 * details element factory. AssignControls installs the layout's toolbar, gives it an up arrow and
 * the view model's title, and registers only the general section, leaving the actions slot unset.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account.Recovery;

namespace SolsaVia.Droid.Views.Account.Recovery
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class PasswordRecoveryEmailView : ElementBasedView<PasswordRecoveryEmailViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.PasswordRecoveryEmailView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Installs the layout toolbar first, so that SupportActionBar below refers to it.
            SetSupportActionBar(toolbar);

            // If no action bar was installed, the up arrow and the title are both skipped.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
        }
    }
}
