/*
 * Creates commands for cover-option offer buttons that open a prepopulated quote web journey and
 * record an analytics action. GetUserActionCommand wraps PerformUserActionJourney in a command
 * whose analytics name comes from the cover option title and the action title. When the command
 * runs, the journey behavior builds a quote URI from the action's URI and source code. The web
 * navigator then opens that URI inside the app, and a tag from the static title table is reported.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Quote;
using Bellalin.Mobile.ViewModels.DisplayData.Offers;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;

using static SolsaVia.Core.StringResources.Analytics.OfferTags;

namespace SolsaVia.Core.Commands
{
    public class CoverOptionDisplayDataCommandCreator : ICoverOptionDisplayDataCommandCreator
    {
        private readonly IQuoteWebJourneyBehavior _quoteWebJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// Keyed by the exact van offer titles; actions with any other title report no user action
        /// tag.
        /// </summary>
        private static readonly IDictionary<string, string> AnalyticsActionTags = new Dictionary<string, string>
        {
            {OfferStrings.OfferVanTitlePrivateType, OfferVanPrivateTypeSelectedUserActionTag},
            {OfferStrings.OfferVanTitleSoleTraderType, OfferVanSoleTraderTypeSelectedUserActionTag},
            {OfferStrings.OfferVanTitleCompanyType, OfferVanCompanyTypeSelectedUserActionTag}
        };

        public CoverOptionDisplayDataCommandCreator(
            IQuoteWebJourneyBehavior quoteWebJourneyBehavior,
            IWebNavigator webNavigator,
            IAnalyticsTracker analyticsTracker)
        {
            _quoteWebJourneyBehavior = quoteWebJourneyBehavior;
            _webNavigator = webNavigator;
            _analyticsTracker = analyticsTracker;
        }

        /// <summary>
        /// The command's string parameter is ignored. With coverOptionTitle "Van" and action title
        /// "Get quote", the name input is "vanGet quote". A null title makes the ?. yield null,
        /// which string concatenation treats as empty, leaving just "Get quote".
        /// </summary>
        public IAsyncCommand<string> GetUserActionCommand(BufferUserAction userAction,
            string coverOptionTitle = null) =>
            new NonMvvmCrossAsyncCommand<string>(_ => PerformUserActionJourney(userAction),
                analyticsName: (coverOptionTitle?.ToLowerInvariant() + userAction.Title).AnalyticsName());

        private async System.Threading.Tasks.Task PerformUserActionJourney(BufferUserAction userAction)
        {
            var url =
                await _quoteWebJourneyBehavior.GeneratePrepopulatedQuoteJourneyUri(userAction.Uri,
                    userAction.SourceCode);
            // A null URI means the page is not opened, but the analytics lookup below still runs.
            if (url != null)
            {
                _webNavigator.OpenUrlInternally(url.AbsoluteUri);
            }

            if (AnalyticsActionTags.TryGetValue(userAction.Title, out var userActionTag))
            {
                _analyticsTracker.ReportUserAction(userActionTag);
            }
        }
    }
}
