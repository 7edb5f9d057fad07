/*
 * Turns a saved motor quote into a command that reopens it as a web journey, following the same
 * steps as the home quote creator. When it runs, the command logs a review-and-purchase action
 * with the quote reference as context. It then requests a URI from the motor quote path format,
 * the reference and a motor campaign code, and opens that URI in the in-app web navigator only if
 * one is returned. It differs from the home flow only in path format, campaign code and analytics
 * tag.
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
    public class MotorNewBusinessQuoteCommandCreator : IMotorNewBusinessQuoteCommandCreator
    {
        /// <summary>
        /// Passed unchanged as the campaign argument of GenerateSavedQuoteJourneyUri for every
        /// motor quote.
        /// </summary>
        private const string CampaignCodeMotorRetrieveQuote = "cmp=app-uksolsavia-explore-motor-retrieve-quote";

        private readonly IQuoteWebJourneyBehavior _webJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorNewBusinessQuoteCommandCreator" /> class.
        /// </summary>
        /// <param name="webJourneyBehavior">The web journey behavior.</param>
        /// <param name="analyticsTracker">The analytics tracker.</param>
        /// <param name="webNavigator">The web navigator.</param>
        public MotorNewBusinessQuoteCommandCreator(
            IQuoteWebJourneyBehavior webJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webJourneyBehavior = webJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        /// <inheritdoc />
        public IAsyncCommand GetPurchaseOnwardJourneyCommand(MotorNewBusinessQuote motorNewBusinessQuote) =>
            new NonMvvmCrossAsyncCommand(() => PerformOnwardJourney(motorNewBusinessQuote.QuoteReference));

        /// <summary>
        /// Performs the onward journey.
        /// </summary>
        /// <param name="quoteReference">The quote reference.</param>
        /// <returns>Task.</returns>
        private async Task PerformOnwardJourney(string quoteReference)
        {
            var contextData = new Dictionary<string, object>
            {
                { NewBusinessQuotesTags.QuoteReferenceContextId, quoteReference }
            };

            // This tag differs from the home flow's SavedQuotesHomeReviewAndPurchaseUserActionTag.
            // It is reported before the URI is requested, so the action is logged even if no URI
            // results.
            _analyticsTracker.ReportUserAction(NewBusinessQuotesTags.SavedQuotesReviewAndPurchaseUserActionTag, contextData);

            Uri url = await _webJourneyBehavior.GenerateSavedQuoteJourneyUri(QuotePaths.QuotePathMotorFormat, quoteReference, CampaignCodeMotorRetrieveQuote);
            // When GenerateSavedQuoteJourneyUri returns null, nothing is opened and the command
            // finishes quietly.
            if (url != null)
            {
                _webNavigator.OpenUrlInternally(url.AbsoluteUri);
            }
        }
    }
}
