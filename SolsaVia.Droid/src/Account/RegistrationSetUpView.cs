/*
 * Portrait activity for the registration set-up step. Its options menu offers the same six
 * developer-mode entries as the MFA login screen. AssignControls installs the toolbar with an up
 * arrow and the view model's title, and registers only the general section.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using System.Collections.Generic;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class RegistrationSetUpView : ElementBasedView<RegistrationSetUpViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.RegistrationSetUpView;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var menuResource = Resource.Menu.accountToolbarMenu;

            // Titles map to operation names, and the six entries match those on the MFA login
            // screen, so a change to this set may need making in both places.
            var developerModeItems = new Dictionary<string, string>
            {
                { "Change Environment", "EnvironmentConfigurationChangeOperation" },
                { "Change Feature Toggles", "SolsaViaFeatureToggleConfigurationChangeOperation" },
                { "MyDrive", "MyDriveOperation"},
                { "MyDrive Config", "MyDriveConfigurationOperation"},
                { "Set Standalone Responses", "StandaloneApiSelectionOperation"},
                { "Set Standalone Mix", "StandaloneMixSelectionOperation"}
            };

            // The base helper receives the account toolbar menu resource and these entries, and
            // its result is returned as the menu-created flag.
            return AddDeveloperModeOptionsToToolbar(menuResource, developerModeItems);
        }

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Must come before SupportActionBar is read below.
            SetSupportActionBar(toolbar);

            // Guarded so that a missing action bar skips the up arrow and the title.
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
