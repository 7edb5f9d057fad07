/*
 * Builds the security settings list, whose rows depend on device biometric support and on feature
 * toggles. Each tapped row reports an analytics action. It then either navigates to an in-app view
 * model or opens an authenticated web page. The web rows share one pattern: request a journey for
 * an account path and open its URI in the app only on Success, and do nothing otherwise.
 * ViewIsInitializing hands the popup presenter to the MFA alerts, and the two-step verification
 * failure alerts rely on that.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.Verification;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.ViewModels.Mvx.Settings;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class SecuritySettingsViewModel : SettingsViewModel
    {
        public override string Title => ViewTitleStrings.SecurityTitle;

        /// <summary>
        /// Feature toggles read from here decide two things: whether the two-step row appears at
        /// all, and which flow it starts when tapped.
        /// </summary>
        private readonly AppConfiguration _appConfig;
        private readonly IBiometricsResources _biometricsResources;
        private readonly IBiometricsBehavior _biometricsBehavior;
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        /// <summary>
        /// The MFA collaborators serve only the two-step verification web flow. The behavior
        /// fetches the user's preference, and the alerts and resources present its failures.
        /// </summary>
        private readonly IMfaBehavior _mfaBehavior;
        private readonly IMfaAlerts _mfaAlerts;
        private readonly IMfaResources _mfaResources;
        private readonly IWebNavigator _webNavigator;
        /// <summary>
        /// Accessibility identifiers are attached one per row. Anything that finds rows by these
        /// strings depends on their exact values.
        /// </summary>
        private const string ButtonBiometricsIdentifier = "ButtonBiometrics";
        private const string ButtonTwoStepVerificationIdentifier = "ButtonTwoStepVerification";
        private const string ButtonChangeUsernameIdentifier = "ButtonChangeUsername";
        private const string ButtonChangePasswordIdentifier = "ButtonChangePassword";
        private const string ButtonDeviceManagementIdentifier = "ButtonDeviceManagement";

        public SecuritySettingsViewModel(IAnalyticsTracker analyticsTracker,
            ICommonCtaResources ctaResources,
            AppConfiguration appConfig,
            IBiometricsResources biometricsResources,
            IBiometricsBehavior biometricsBehavior,
            IWebDeepLinkJourneyBehavior webJourneyBehavior,
            IMfaBehavior mfaBehavior,
            IMfaAlerts mfaAlerts,
            IWebNavigator webNavigator,
            IMfaResources mfaResources)
            : base(analyticsTracker, ctaResources)
        {
            _appConfig = appConfig;
            _biometricsResources = biometricsResources;
            _biometricsBehavior = biometricsBehavior;
            _webJourneyBehavior = webJourneyBehavior;
            _mfaBehavior = mfaBehavior;
            _mfaAlerts = mfaAlerts;
            _webNavigator = webNavigator;
            _mfaResources = mfaResources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SettingsTags.SecuritySettingsPageTag);
            // Gives the MFA alerts the popup presenter they display through.
            // StartTwoStepVerificationSettingsWebJourney later calls those alerts for connectivity
            // and maintenance failures.
            _mfaAlerts.Setup(SimplePopupPresenter);
        }

        protected override Task<IList<BaseSettingsItem>> GetSettingsItems()
        {
            // Optional rows come first: biometrics when the device supports it, then two-step
            // verification when its toggle is on. The three account rows are always appended after
            // them. For example, with no biometrics and MFA enabled, the list has four rows and
            // starts with two-step verification.
            var settings = new List<BaseSettingsItem>();

            if (_biometricsBehavior.IsBiometricsAvailable)
            {
                settings.Add(new ActionSettingsItem
                {
                    DisplayText = _biometricsResources.MethodTitle,
                    AccessibilityIdentifier = ButtonBiometricsIdentifier,
                    ActionToBeExecuted = HandleBiometricsSettingsClicked
                });
            }

            if (_appConfig.FeatureToggles.MfaVerificationEnabled)
            {
                settings.Add(new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.TwoStepVerification,
                    AccessibilityIdentifier = ButtonTwoStepVerificationIdentifier,
                    ActionToBeExecuted = HandleTwoStepVerificationClicked
                });
            }

            var accountSettings = new List<BaseSettingsItem>
            {
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.ChangeUsername,
                    AccessibilityIdentifier = ButtonChangeUsernameIdentifier,
                    ActionToBeExecuted = HandleChangeUsernameClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.ChangePassword,
                    AccessibilityIdentifier = ButtonChangePasswordIdentifier,
                    ActionToBeExecuted = HandleChangePasswordClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.DeviceManagementTitle,
                    AccessibilityIdentifier = ButtonDeviceManagementIdentifier,
                    ActionToBeExecuted = HandleDeviceManagementClicked
                }
            };

            // Added last, so the account rows keep their fixed order at the end whichever optional
            // rows were added.
            settings.AddRange(accountSettings);

            return Task.FromResult((IList<BaseSettingsItem>)settings);
        }

        #region Private 

        private Task HandleBiometricsSettingsClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.SecuritySettingsBiometricsTapped);

            SimpleNavigator.NavigateTo<ToggleBiometricsViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// There are two routes. With settings activation enabled, the app opens an in-app MFA
        /// settings screen. Otherwise it starts a web journey whose path depends on the stored
        /// preference.
        /// </summary>
        private async Task HandleTwoStepVerificationClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.SecuritySettingsTwoStepVerificationTapped);

            if (_appConfig.FeatureToggles.MfaSettingsActivationEnabled)
            {
                SimpleNavigator.NavigateTo<MfaSettingsViewModel>();
            }
            else
            {
                await StartTwoStepVerificationSettingsWebJourney();
            }
        }

        private async Task StartTwoStepVerificationSettingsWebJourney()
        {
            // The progress indicator covers only the preference fetch. It is dismissed before any
            // branch, so alerts and web pages never appear under it.
            SimplePopupPresenter.ShowProgress(string.Empty);
            var getMfaPreferenceResult = await _mfaBehavior.GetMfaPreference();
            await SimplePopupPresenter.DismissProgressAsync();

            if (getMfaPreferenceResult.ResultData != null)
            {
                // A Skipped preference selects the settings path, and every other preference value
                // selects the setup path.
                var relativePath = getMfaPreferenceResult.ResultData.Preference == MfaPreference.Skipped 
                    ? AccountPaths.MyAccountTwoStepVerificationSettingsPath
                    : AccountPaths.MyAccountTwoStepVerificationSetupPath;

                // A non-Success status ends the flow silently, with no alert shown.
                var webJourneyResult = await _webJourneyBehavior.GetAuthenticatedWebJourney(relativePath);

                if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
                {
                    _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
                }
            }
            else if (getMfaPreferenceResult.Error is ConnectionError)
            {
                // Connectivity and maintenance errors each get their own alert, and no web journey
                // starts for either.
                _mfaAlerts.NeedInternetConnectivityAlert();
            }
            else if (getMfaPreferenceResult.Error is ServerUnderMaintenanceError)
            {
                _mfaAlerts.ServerErrorAlert(_mfaResources.ServerUnderMaintenanceErrorTitle,
                    _mfaResources.ServerUnderMaintenanceErrorBody);
            }
            else
            {
                // Any other case without ResultData falls back to the general manage-account page.
                // This includes any other error type or no error at all.
                var webJourneyResult = await _webJourneyBehavior.GetAuthenticatedWebJourney(AccountPaths.MyAccountManageMyAccountPath);
                if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
                {
                    _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
                }
            }
        }

        /// <summary>
        /// Both the change-username and change-password handlers open their account page only when
        /// the authenticated journey succeeds. Any other status leaves the user on this screen
        /// without feedback.
        /// </summary>
        private async Task HandleChangeUsernameClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.SecuritySettingsChangeUsernameTapped);

            var webJourneyResult = await _webJourneyBehavior.GetAuthenticatedWebJourney(AccountPaths.MyAccountChangeYourUserNamePath);
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        private async Task HandleChangePasswordClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.SecuritySettingsChangePasswordTapped);

            var webJourneyResult = await _webJourneyBehavior.GetAuthenticatedWebJourney(AccountPaths.MyAccountChangeYourPasswordPath);
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Device management stays in the app and navigates to a local view model instead of a web
        /// journey.
        /// </summary>
        private Task HandleDeviceManagementClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.DeviceManagementTapped);

            SimpleNavigator.NavigateTo<DeviceManagementViewModel>();
            return Task.CompletedTask;
        }

        #endregion
    }
}
