/*
 * Supplies the two rows of a help settings list, Contact us followed by App FAQs. Each row is an
 * action item that reports its own tap tag and then navigates to the matching screen.
 * GetSettingsItems builds the list synchronously and wraps it in a completed task to fit the base
 * class's asynchronous signature.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Mvx.Settings;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Settings;
using SolsaVia.Core.ViewModels.Support.ContactUs;

namespace SolsaVia.Core.ViewModels.Support
{
    public class AppHelpViewModel : SettingsViewModel
    {
        /// <summary>
        /// These fixed accessibility identifiers, one per row, give each row a stable name that
        /// does not depend on its localized display text.
        /// </summary>
        private const string ButtonContactUsIdentifier = "ButtonContactUs";
        private const string ButtonAppFaqsIdentifier = "ButtonAppFaqs";

        /// <summary>
        /// The same tracker is also passed to the base constructor; this field is the copy the tap
        /// handlers use.
        /// </summary>
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => ViewTitleStrings.HelpTitle;

        public AppHelpViewModel(IAnalyticsTracker analyticsTracker, ICommonCtaResources ctaResources) : base(analyticsTracker, ctaResources)
        {
            _analyticsTracker = analyticsTracker;
        }

        protected override Task<IList<BaseSettingsItem>> GetSettingsItems()
        {
            // Rows appear in the order they are added: Contact us first, then App FAQs.
            var settingsItems = new List<BaseSettingsItem>();

            settingsItems.Add(new ActionSettingsItem
            {
                DisplayText = SupportStrings.ContactUs,
                ActionToBeExecuted = HandleContactUsClicked,
                AccessibilityIdentifier = ButtonContactUsIdentifier
            });

            settingsItems.Add(new ActionSettingsItem
            {
                DisplayText = SupportStrings.AppFaqs,
                ActionToBeExecuted = HandleAppFaqsClicked,
                AccessibilityIdentifier = ButtonAppFaqsIdentifier
            });

            // The explicit type argument lets the List be returned as the IList the override must
            // produce.
            return Task.FromResult<IList<BaseSettingsItem>>(settingsItems);
        }

        /// <summary>
        /// Reports the tap before navigating, so the event is sent even if navigation does not
        /// complete.
        /// </summary>
        private Task HandleAppFaqsClicked()
        {
            _analyticsTracker.ReportUserAction(SupportTags.AppFaqsTapped);

            SimpleNavigator.NavigateTo<AppFaqsViewModel>();

            return Task.CompletedTask;
        }

        private Task HandleContactUsClicked()
        {
            _analyticsTracker.ReportUserAction(SupportTags.ContactUsTapped);

            SimpleNavigator.NavigateTo<ContactUsViewModel>();

            return Task.CompletedTask;
        }
    }
}
