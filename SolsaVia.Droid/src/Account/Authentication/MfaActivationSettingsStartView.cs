using Android.Content.PM;
using Android.OS;
using Android.App;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Account.Authentication;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using System;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Authentication
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class MfaActivationSettingsStartView : BaseSolsaViaElementBasedView<MfaActivationSettingsStartViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.MfaActivationStart;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = (Toolbar)FindViewById(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.StaticElementsHolder);

        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.RightCloseMenu, menu);
#if DEBUG
            var toolbarId = Resource.Id.toolbar;

            var developerModeItems = new System.Collections.Generic.Dictionary<string, string>
            {
                { "Change Environment", nameof(Bellalin.Mobile.Configuration.EnvironmentConfigurationChangeOperation) },
                { "Change Feature Toggles", nameof(SolsaVia.Core.Developer.SolsaViaFeatureToggleConfigurationChangeOperation) },
                { "MyDrive", nameof(Bellalin.Mobile.Application.Configuration.MyDriveOperation) },
                { "MyDrive Config", nameof(Bellalin.Mobile.Application.Configuration.MyDriveConfigurationOperation) },
                { "Set Standalone Responses", nameof(Bellalin.Mobile.Configuration.StandaloneApiSelectionOperation) },
                { "Set Standalone Mix", nameof(Bellalin.Mobile.Configuration.StandaloneMixSelectionOperation) },
            };

            AddDeveloperModeOptionsToToolbar(toolbarId, developerModeItems);
#endif
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Resource.Id.mnuRightClose)
            {
                AppViewModel.Abort();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
