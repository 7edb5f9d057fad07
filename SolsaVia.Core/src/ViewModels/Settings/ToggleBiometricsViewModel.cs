/*
 * Hosts a biometrics toggle child view model and titles the screen with the capitalized biometric
 * method name. It turns the child's on and off toggle events into analytics actions tagged with
 * the method's tag name. The event handler is attached in ViewIsInitializing and detached in
 * ViewWillBeCleanedUp. Keeping those two calls paired prevents duplicate reports after repeated
 * initialization.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Settings;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class ToggleBiometricsViewModel : BaseSolsaViaViewModel
    {
        public IToggleBiometricsChildViewModel ChildViewModel { get; }

        public string Title => _biometricsResources.Method.CapitalizeFirstLetter();
        
        private readonly IBiometricsResources _biometricsResources;

        #region LifeCycle

        public ToggleBiometricsViewModel(
            IToggleBiometricsChildViewModel childViewModel,
            IBiometricsResources biometricsResources,
            IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            _biometricsResources = biometricsResources;
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;

            // The page tag is a format string filled in with the biometric method's tag name.
            AnalyticsTracker.ReportAppState(string.Format(SettingsTags.BiometricsSettingsPageTagFormat, _biometricsResources.TagName));
        }

        public override void ViewWillBeCleanedUp()
        {
            // Detached before base cleanup so the child stops calling back into this view model.
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;

            base.ViewWillBeCleanedUp();
        }

        /// <summary>
        /// Only forwards to the child, and this view model keeps no toggle state of its own.
        /// </summary>
        public void SetUp()
            => ChildViewModel.SetUp();

        #endregion

        #region Private

        private void ChildViewModel_OnUserEvent(object sender, BiometricSettingsEventType biometricSettingsEventType)
        {
            // Only the on and off toggle events are reported, and any other event type is ignored.
            switch (biometricSettingsEventType)
            {
                case BiometricSettingsEventType.OffToggleTapped:
                {
                    AnalyticsTracker.ReportUserAction(
                        string.Format(SettingsTags.BiometricsToggleOffTappedTagFormat, _biometricsResources.TagName, _biometricsResources.TagName));
                    break;
                }
                case BiometricSettingsEventType.OnToggleTapped:
                {
                    AnalyticsTracker.ReportUserAction(string.Format(SettingsTags.BiometricsToggleOnTappedTagFormat, _biometricsResources.TagName, _biometricsResources.TagName));
                    break;
                }
            }
        }

        #endregion
    }
}
