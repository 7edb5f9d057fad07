/*
 * Portrait activity for the password recovery details step. AssignControls installs the toolbar
 * with the view model's title and registers the general and actions sections. OnCreate then
 * decides, after base creation, whether the up arrow is shown.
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
    public class PasswordRecoveryDetailsView : ElementBasedView<PasswordRecoveryDetailsViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.PasswordRecoveryDetailsView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The up arrow is hidden when AppViewModel.IsFromExpiredPasswordResetLink is true and
            // shown otherwise. There is no null check, so this line needs an action bar to exist
            // once base.OnCreate has returned.
            SupportActionBar.SetDisplayHomeAsUpEnabled(!AppViewModel.IsFromExpiredPasswordResetLink);
        }

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // Only the title is set here; the up arrow is left to OnCreate.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
    }
}
