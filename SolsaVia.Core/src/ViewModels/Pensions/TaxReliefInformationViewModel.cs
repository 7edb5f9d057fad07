/*
 * Builds a fixed tax relief information screen as an ordered list of text elements and reports the
 * page view to analytics each time the view initializes. Only the first section body carries a
 * tappable span, and its command reports a user action and then opens the lifetime allowance page
 * through the web navigator. Everything else on the screen is plain styled text taken from the
 * pension string resources.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using System.Collections.Generic;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;
using Pension = Bellalin.Mobile.ViewModels.Resources.Pension;

namespace SolsaVia.Core.ViewModels.Pensions
{
    /// <summary>
    /// Has no navigation data and no loading step; the screen's content depends only on string
    /// resources.
    /// </summary>
    public class TaxReliefInformationViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Rebuilt on each initialization; null until ViewIsInitializing runs.
        /// </summary>
        public IList<ElementViewModel> Elements;

        /// <summary>
        /// Used only by PerformWebNavigation, the handler behind the single link on the screen.
        /// </summary>
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// The tracker is handed to the base class, which exposes it as AnalyticsTracker for the
        /// page and tap reports below.
        /// </summary>
        public TaxReliefInformationViewModel(IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Reported on every initialization, so returning to this screen counts as another page
            // view.
            AnalyticsTracker.ReportAppState(StringResources.Analytics.SinglePaymentInAppTags.TaxReliefInformationPageTag);

            // The list order is the on-screen order: a disclaimer, then four header and body
            // pairs.
            Elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionStrings.TaxReliefDisclaimer, ElementTextStyle.BodyBlack, new List<string>{PensionStrings.TaxReliefDisclaimerBoldSection}),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionOneHeader, ElementTextStyle.Title),
                new ElementLinksViewModel(
                    new List<KeyValuePair<string,IAsyncCommand>>
                    {
                        new KeyValuePair<string,IAsyncCommand>(PensionStrings.TaxReliefSectionOneBodyClickableSection, new NonMvvmCrossAsyncCommand(PerformWebNavigation))
                    },
                    PensionStrings.TaxReliefSectionOneBody, false, null, ElementTextStyle.BodyBlack),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionTwoHeader, ElementTextStyle.Title),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionTwoBody, ElementTextStyle.BodyBlack),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionThreeHeader, ElementTextStyle.Title),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionThreeBody, ElementTextStyle.BodyBlack),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionFourHeader, ElementTextStyle.Title),
                new ElementTextViewModel(PensionStrings.TaxReliefSectionFourBody, ElementTextStyle.BodyBlack),
            };
        }

        /// <summary>
        /// Wrapped in a NonMvvmCrossAsyncCommand and bound to the clickable span of section one, so
        /// only that part of the body text triggers it.
        /// </summary>
        private Task PerformWebNavigation()
        {
            // The tap is reported before the page opens.
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.TaxReliefInformationUrlTappedTag);

            // Opens inside the app rather than in an external browser.
            _webNavigator.OpenUrlInternally(PensionPaths.LifetimeAllowancePath);

            // The work is synchronous, so a completed task is returned to match the Func<Task> the
            // command expects.
            return Task.CompletedTask;
        }
    }
}
