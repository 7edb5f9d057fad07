/*
 * Registration screen built from elements, supplying its layout id, element view factory, toolbar
 * title and control binding to an element-based base view. AssignControls installs the toolbar as
 * the action bar with an up button and the view model's title, then hands three layout containers
 * to the controls model as element holders. The options menu gets a fixed set of developer-mode
 * entries, each label mapped to the name of the operation it launches.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;
using System.Collections.Generic;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.Application.Configuration;
using Bellalin.Mobile.Configuration;
using SolsaVia.Core.Developer;

namespace SolsaVia.Droid.Views.Account
{
    /// <summary>
    /// AdjustResize shrinks the window when the keyboard opens so the input fields stay visible; up
    /// navigation returns to WelcomeView.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait, ParentActivity = typeof(WelcomeView), Theme = "@style/Theme.Primary.Light")]
    public class FastTrackRegistrationView : BaseSolsaViaElementBasedView<FastTrackRegistrationViewModel>
    {
        /// <summary>
        /// Each read of this property builds a new factory instance, with the same argument
        /// LoginView passes.
        /// </summary>
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.screen_fast_track_registration;

        public override string ToolbarTitle => ViewTitleStrings.FastTrackRegistrationTitle;

        /// <summary>
        /// Same developer-mode entries as the login screen except push simulation.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {

            var toolbarId = Resource.Id.toolbar;

            // Keys are the menu labels and values the operation type names; Dictionary.Add throws
            // on a repeated label, so every label here must be unique.
            var toolbarItems = new Dictionary<string, string>();
            toolbarItems.Add("Change Environment", nameof(EnvironmentConfigurationChangeOperation));
            toolbarItems.Add("Change Feature Toggles", nameof(SolsaViaFeatureToggleConfigurationChangeOperation));
            toolbarItems.Add("MyDrive", nameof(MyDriveOperation));
            toolbarItems.Add("MyDrive Config", nameof(MyDriveConfigurationOperation));
            toolbarItems.Add("Set Standalone Responses", nameof(StandaloneApiSelectionOperation));
            toolbarItems.Add("Set Standalone Mix", nameof(StandaloneMixSelectionOperation));

            // The menu parameter is not used; the return value comes entirely from
            // AddDeveloperModeOptionsToToolbar for this toolbar id.
            return AddDeveloperModeOptionsToToolbar(toolbarId, toolbarItems);
        }

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // The toolbar must be set as the support action bar before SupportActionBar can be
            // read below.
            this.SetSupportActionBar(toolbar);
            if (SupportActionBar != null)
            {
                // Up navigation goes to WelcomeView, the parent activity declared on the class.
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Three element holders; the layout must provide primary, secondary and tertiary
            // containers.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_primary);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_secondary);
            controlsModel.ElementsHolders[2] = FindViewById<ElementCollectionView>(Resource.Id.element_holder_tertiary);
        }
    }
}
