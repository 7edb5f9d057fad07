/*
 * Builds the fixed list of four settings rows for the MyDrive screen and connects each row to a
 * handler. The base SettingsViewModel gets this list from GetSettingsItems during SetUp. When a
 * row is tapped, OnSettingsItemTapped invokes that row's ActionToBeExecuted. Each handler first
 * reports a distinct analytics action. The FAQ handler then opens a web page inside the app, and
 * the other three push a view model. None of the rows set a PromptMessage here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Mvx.Settings;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.MyDrive;
using SolsaVia.Core.ViewModels.Privacy;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Core.ViewModels.Settings
{
    public class MyDriveSettingsViewModel : SettingsViewModel
    {
        /// <summary>
        /// Used only by the FAQ handler, which opens a link in the app instead of navigating to a
        /// view model.
        /// </summary>
        private readonly IWebNavigator _webNavigator;
        /// <summary>
        /// Accessibility identifiers are attached one per row. Anything that finds rows by these
        /// strings depends on their exact values.
        /// </summary>
        private const string ButtonFaqsIdentifier = "ButtonFAQs";
        private const string ButtonDisableIdentifier = "ButtonDisable";
        private const string ButtonTermsIdentifier = "ButtonTerms";
        private const string ButtonPrivacyIdentifier = "ButtonPrivacy";

        public override string Title => ViewTitleStrings.MyDriveSettingsTitle;

        public MyDriveSettingsViewModel(
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator,
            ICommonCtaResources ctaResources)
            : base(analyticsTracker, ctaResources)
        {
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            // Runs after base initialization, so the page state is reported each time the view
            // initializes.
            AnalyticsTracker.ReportAppState(SettingsTags.MyDriveSettingsPageTag);
        }

        protected override Task<IList<BaseSettingsItem>> GetSettingsItems()
        {
            // The order of this list is the display order, because SetUp copies the returned list
            // as it is.
            var settings = new List<BaseSettingsItem>
            {
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.FAQs,
                    AccessibilityIdentifier = ButtonFaqsIdentifier,
                    ActionToBeExecuted = HandleFaqsClicked
                },
                new ActionSettingsItem
                {
                    DisplayText = SettingsStrings.DisableMyDrive,
                    AccessibilityIdentifier = ButtonDisableIdentifier,
                    ActionToBeExecuted = HandleDisableMyDriveClicked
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
                }
            };

            // Nothing here is asynchronous, so the list is wrapped in an already completed task.
            // The cast matches the IList return type of the abstract method.
            return Task.FromResult((IList<BaseSettingsItem>)settings);
        }

        #region Private 

        /// <summary>
        /// Every handler returns a Task because ActionToBeExecuted is awaited by the base class.
        /// Synchronous handlers hand back Task.CompletedTask after doing their work.
        /// </summary>
        private Task HandleFaqsClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsFaqsTapped);

            _webNavigator.OpenUrlInternally(MyDriveLinkPaths.Faq);
            return Task.CompletedTask;
        }

        /// <summary>
        /// This handler and the two after it follow one pattern: report a row-specific tag, then
        /// navigate to the matching MyDrive view model.
        /// </summary>
        private Task HandleDisableMyDriveClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsDisableTapped);

            SimpleNavigator.NavigateTo<MyDriveDeactivateViewModel>();
            return Task.CompletedTask;
        }

        private Task HandleTermsOfUseClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsTermsTapped);

            SimpleNavigator.NavigateTo<MyDriveTermsOfUseViewModel>();
            return Task.CompletedTask;
        }

        private Task HandlePrivacyPolicyClicked()
        {
            AnalyticsTracker.ReportUserAction(SettingsTags.MyDriveSettingsPrivacyPolicyTapped);

            SimpleNavigator.NavigateTo<MyDrivePrivacyNoticeViewModel>();
            return Task.CompletedTask;
        }
        #endregion
    }
}
