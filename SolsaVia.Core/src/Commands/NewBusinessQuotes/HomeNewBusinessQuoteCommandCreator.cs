/*
 * Turns a saved home quote into a command that reopens it as a web journey. When it runs, the
 * command records a review-and-purchase user action tagged with the quote reference. It then asks
 * the quote web journey behavior for a URI built from the home quote path format, that reference
 * and a fixed campaign code. If a URI comes back, the in-app web navigator opens its absolute
 * form. The only state is the three injected services and the campaign constant.
 */
namespace SolsaVia.Core.Commands.NewBusinessQuotes
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.AsyncCommandExtensions;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.Behaviors.Quote;
    using Bellalin.Mobile.Models.NewBusinessQuotes;
    using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
    using Bellalin.Mobile.ViewModels.Navigation;
    using StringResources;
    using StringResources.Analytics;

    /// <inheritdoc />
    public class HomeNewBusinessQuoteCommandCreator : IHomeNewBusinessQuoteCommandCreator
    {
        /// <summary>
        /// Passed unchanged as the campaign argument of GenerateSavedQuoteJourneyUri for every home
        /// quote this class handles.
        /// </summary>
        private const string CampaignCodeHomeRetrieveQuote = "cmp=app-uksolsavia-explore-home-retrieve-quote";

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IQuoteWebJourneyBehavior _quoteWebJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Initializes a new instance of the <see cref="HomeNewBusinessQuoteCommandCreator" /> class.
        /// </summary>
        /// <param name="analyticsTracker">The analytics tracker.</param>
        /// <param name="quoteWebJourneyBehavior">The quote web journey behavior.</param>
        /// <param name="webNavigator">The web navigator.</param>
        public HomeNewBusinessQuoteCommandCreator(
            IAnalyticsTracker analyticsTracker,
            IQuoteWebJourneyBehavior quoteWebJourneyBehavior,
            IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _quoteWebJourneyBehavior = quoteWebJourneyBehavior;
            _webNavigator = webNavigator;
        }

        /// <inheritdoc />
        public IAsyncCommand GetPurchaseOnwardJourneyCommand(HomeNewBusinessQuote homeNewBusinessQuote) =>
            new NonMvvmCrossAsyncCommand(() => PerformOnwardJourney(homeNewBusinessQuote.QuoteReference));

        /// <summary>
        /// Performs the onward journey.
        /// </summary>
        /// <param name="quoteReference">The quote reference.</param>
        /// <returns>Task.</returns>
        private async Task PerformOnwardJourney(string quoteReference)
        {
            // The context carries the quote reference under QuoteReferenceContextId, so the
            // analytics action can be tied to one specific quote.
            var contextData = new Dictionary<string, object>
            {
                { NewBusinessQuotesTags.QuoteReferenceContextId, quoteReference }
            };

            // The action is reported before the URI is generated, so it is logged even when no URI
            // comes back.
            _analyticsTracker.ReportUserAction(NewBusinessQuotesTags.SavedQuotesHomeReviewAndPurchaseUserActionTag, contextData);

            Uri uri = await _quoteWebJourneyBehavior.GenerateSavedQuoteJourneyUri(QuotePaths.QuotePathHomeFormat, quoteReference, CampaignCodeHomeRetrieveQuote);
            // A null URI opens nothing and raises no error; the command just completes.
            if (uri != null)
            {
                _webNavigator.OpenUrlInternally(uri.AbsoluteUri);
            }
        }
    }
}
