/*
 * Portrait activity for the multi-factor verification step of login, built on the element-based
 * view with the details element factory. AssignControls installs the layout's toolbar with an up
 * arrow and the view model's title, then registers a general and an actions section, each an
 * ElementCollectionView, in the controls model. Its options menu adds six developer-mode entries
 * to the account toolbar menu.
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
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class MfaVerifyLoginView : BaseSolsaViaElementBasedView<MfaVerifyLoginViewModel>
    {
        /// <summary>
        /// A new factory instance is built on each read of this property.
        /// </summary>
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaVerifyLoginView;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var menuResource = Resource.Menu.accountToolbarMenu;

            // Keys are the menu titles and values are the operation names handed with them to
            // AddDeveloperModeOptionsToToolbar; a duplicate key would throw while this dictionary
            // is built.
            var developerModeItems = new Dictionary<string, string>
            {
                { "Change Environment", "EnvironmentConfigurationChangeOperation" },
                { "Change Feature Toggles", "SolsaViaFeatureToggleConfigurationChangeOperation" },
                { "MyDrive", "MyDriveOperation"},
                { "MyDrive Config", "MyDriveConfigurationOperation"},
                { "Set Standalone Responses", "StandaloneApiSelectionOperation"},
                { "Set Standalone Mix", "StandaloneMixSelectionOperation"}
            };

            // As with any OnCreateOptionsMenu override, the returned flag decides whether the menu
            // is shown.
            return AddDeveloperModeOptionsToToolbar(menuResource, developerModeItems);
        }

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // SetSupportActionBar has to run first, because SupportActionBar below refers to the
            // toolbar installed here.
            SetSupportActionBar(toolbar);

            // When no action bar was installed, SupportActionBar is null and both the up arrow and
            // the title are skipped.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            // Each section goes into the slot named by its shared index constant, so the general
            // and actions collections stay apart.
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
    }
}
