/*
 * Builds the "More" settings list and handles a tap on each of its entries. GetSettingsItems
 * assembles the rows: four are always shown, two depend on feature toggles and one on developer
 * mode. Each row's action reports a user action, then navigates, opens a web page, or asks for
 * confirmation first. SetUp fills in the version text after the base setup has run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Attributes;
using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Behaviors.MyDrive.Onboarding;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Mvx.Settings;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class MoreViewModel : SettingsViewModel
    {
        /// <summary>
        /// These identifiers are set as the AccessibilityIdentifier of their rows. The
        /// developer-mode row uses ButtonDevModeIdentifier.
        /// </summary>
        private const string ButtonTermsIdentifier = "ButtonTerms";
        private const string ButtonPrivacyIdentifier = "ButtonPrivacy";
        private const string ButtonLogoutIdentifier = "ButtonLogout";
        private const string ButtonSecurityIdentifier = "ButtonSecurity";
        private const string ButtonDeleteAccountIdentifier = "ButtonDeleteAccount";
        private const string ButtonMyDriveIdentifier = "ButtonMyDrive";

        private const string ButtonDevModeIdentifier = "DeveloperMode";

        private readonly ICommonCtaResources _ctaResources;
        private readonly AppConfiguration _appConfig;
        private readonly IAppInfo _appInfo;
        private readonly ILogoutBehavior _logoutBehavior;
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        private readonly IMyDriveOnboardingBehavior _myDriveOnboardingBehavior;
        private readonly IWebNavigator _webNavigator;

        public override string Title => ViewTitleStrings.MoreTitle;

        public MoreViewModel(IAnalyticsTracker analyticsTracker, ICommonCtaResources ctaResources,
            AppConfiguration appConfig, IAppInfo appInfo, ILogoutBehavior logoutBehavior,
            IWebDeepLinkJourneyBehavior webJourneyBehavior, IMyDriveOnboardingBehavior myDriveOnboardingBehavior,
            IWebNavigator webNavigator) : base(analyticsTracker, ctaResources)
        {
            _ctaResources = ctaResources;
            _appConfig = appConfig;
            _appInfo = appInfo;
            _logoutBehavior = logoutBehavior;
            _webJourneyBehavior = webJourneyBehavior;
            _myDriveOnboardingBehavior = myDriveOnboardingBehavior;
            _webNavigator = webNavigator;
        }

        public override async Task SetUp()
        {
            await base.SetUp();

            // This line runs after the base SetUp has completed. The version string is read from
            // the app info each time SetUp runs.
            AdditionalInfoText = string.Format(SettingsStrings.VersionMessageFormat, _appInfo.AppVersion);
        }

        /// <summary>
        /// The four fixed rows are Security, Terms, Privacy and Logout. Optional rows are inserted
        /// at Count - 1, which keeps Logout last among the regular rows. With both toggles on, the
        /// order is Security, Terms, Privacy, MyDrive, DeleteAccount, Logout. MyDrive is inserted
        /// first, and DeleteAccount then goes between it and Logout.
        /// </summary>
        protected override async Task<IList<BaseSettingsItem>> GetSettingsItems()
        {
            List<BaseSettingsItem> settingsItems = new List<BaseSettingsItem>
            {
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.SecurityTitle,
                    AccessibilityIdentifier = ButtonSecurityIdentifier,
                    ActionToBeExecuted = HandleSecurityClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.TermsOfUse,
                    AccessibilityIdentifier = ButtonTermsIdentifier,
                    ActionToBeExecuted = HandleTermsOfUseClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.PrivacyPolicy,
                    AccessibilityIdentifier = ButtonPrivacyIdentifier,
                    ActionToBeExecuted = HandlePrivacyPolicyClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.Logout,
                    AccessibilityIdentifier = ButtonLogoutIdentifier,
                    ActionToBeExecuted = HandleLogoutClicked,
                }
            };

            // Because && short-circuits, the onboarding check is awaited only when the MyDrive
            // toggle is on. A user who has not finished onboarding gets no MyDrive row even when
            // the toggle is on.
            if (_appConfig.FeatureToggles.MyDriveEnabled && await _myDriveOnboardingBehavior.HasUserCompletedOnboarding())
            {
                settingsItems.Insert(settingsItems.Count - 1, new ActionSettingsItem
                {
                     DisplayText = SettingsStrings.MyDrive, 
                     AccessibilityIdentifier = ButtonMyDriveIdentifier, 
                     ActionToBeExecuted = HandleMyDriveClicked
                });
            }
                   
            if (_appConfig.FeatureToggles.DeleteAccountEnabled)
            {
                settingsItems.Insert(settingsItems.Count - 1, new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.DeleteAccount,
                    AccessibilityIdentifier = ButtonDeleteAccountIdentifier,
                    ActionToBeExecuted = HandleDeleteAccountClicked
                });
            }

            // The developer row is added with Add rather than Insert, so it comes after Logout.
            DeveloperMode.IfActive(() =>
            {
                settingsItems.Add(new ActionSettingsItem
                {
                    DisplayText = "Developer mode",
                    ActionToBeExecuted = HandleDeveloperModeClicked,
                    AccessibilityIdentifier = ButtonDevModeIdentifier
                });
            });

            return settingsItems;
        }

        private Task HandleTermsOfUseClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.TermsOfUseTapped);
            SimpleNavigator.NavigateTo<TermsOfUseViewModel>();
            
            return Task.CompletedTask;
        }

        private async Task HandlePrivacyPolicyClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.PrivacyPolicyTapped);

            // The privacy URL is the configured base URL with the privacy path applied, turned
            // into its absolute form.
            string url = new UrlBuilder()
                .WithPath(SupportPaths.PrivacyPolicyPath)
                .Build(_appConfig.BellalinBaseUrl)
                .AbsoluteUri;
            
            // When the behaviour returns null, nothing is opened and the only visible trace of the
            // tap is the analytics report.
            var journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        private Task HandleSecurityClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.SecurityTapped);
            SimpleNavigator.NavigateTo<SecuritySettingsViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The alert shows Yes and No. Only Yes has a command (ConfirmedLogout), and No carries a
        /// null command. Logout therefore happens only after confirmation.
        /// </summary>
        private Task HandleLogoutClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.LogoutTapped);

            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = AccountStrings.LogoutConfirmation,
                PositiveAction = new Tuple<string, IAsyncCommand>(_ctaResources.Yes, new NonMvvmCrossAsyncCommand(ConfirmedLogout)),
                NegativeAction = new Tuple<string, IAsyncCommand>(_ctaResources.No, null)
            });
            
            return Task.CompletedTask;
        }

        private Task HandleMyDriveClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveTapped);
            SimpleNavigator.NavigateTo<MyDriveSettingsViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The logout is awaited before navigating, so the logged-out root screen appears only
        /// after the logout call has completed. If Logout throws, no navigation happens.
        /// </summary>
        private async Task ConfirmedLogout()
        {
            await _logoutBehavior.Logout(true);
            SimpleNavigator.NavigateToRoot<AppLoggedOutViewModel>();
        }

        private Task HandleDeleteAccountClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.DeleteAccountTapped);

            SimpleNavigator.NavigateTo<DeleteAccountOverviewViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens a generic lazily loaded element screen titled "Dev Mode". Its content comes from
        /// the operation named in ElementOperationName.
        /// </summary>
        private Task HandleDeveloperModeClicked()
        {
            SimpleNavigator.NavigateTo<LazyOperationElementBasedViewModel>(new LazyOperationNavigationContext
            {
                Title = "Dev Mode",
                ElementOperationName = "SolsaViaSettingsDeveloperModeMenuOperation"
            }.EncodeIntoDictionary());

            return Task.CompletedTask;
        }
    }
}
