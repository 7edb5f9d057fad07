/*
 * Runs one saved-quotes download per trigger. It fetches the quotes, turns each into a QuoteDetail
 * the Explore tab can list, drops those it cannot list, hands the rest to the session's quote
 * store and publishes a success event. On failure it stores nothing itself and publishes only the
 * error event, which NewBusinessQuotesRetrievalBehavior listens for to move to Failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.Services.Quotes;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Retrieves the customer's saved quotes, hands them to NewBusinessQuotesRetrievalBehavior
    /// (QuotesRetrieved) and publishes NewBusinessQuotesRetrievalSuccessEvent /
    /// NewBusinessQuotesRetrievalErrorEvent.
    /// </summary>
    public class NewBusinessQuotesRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IQuotesService _quotesService;
        private readonly INewBusinessQuotesRetrievalBehavior _quotesRetrievalBehavior;
        private readonly IEventBusPublisher _eventBusPublisher;

        public NewBusinessQuotesRetrievalBackgroundBehavior(IQuotesService quotesService,
                                                            INewBusinessQuotesRetrievalBehavior quotesRetrievalBehavior,
                                                            IEventBusPublisher eventBusPublisher)
        {
            _quotesService = quotesService;
            _quotesRetrievalBehavior = quotesRetrievalBehavior;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var answer = await _quotesService.GetQuotes();
            if (answer.Error != null || answer.ResultData == null)
            {
                _eventBusPublisher.PublishEvent(new NewBusinessQuotesRetrievalErrorEvent());
                return;
            }

            // Example: a motor quote with premium 420, a home quote without a premium and a quote
            // of another kind give a list of one motor QuoteDetail.
            var quotes = answer.ResultData.Select(ToQuoteDetail).Where(q => q != null).ToList();
            (_quotesRetrievalBehavior as NewBusinessQuotesRetrievalBehavior)?.QuotesRetrieved(quotes);
            // Published after QuotesRetrieved has set the state to Success, so readers reacting to
            // the event see the new list.
            _eventBusPublisher.PublishEvent(new NewBusinessQuotesRetrievalSuccessEvent());
        }

        /// <summary>
        /// Returns null for any quote the list cannot show; Sync filters these nulls out.
        /// </summary>
        private static QuoteDetail ToQuoteDetail(NewBusinessQuote quote)
        {
            QuoteType type;
            if (quote is MotorNewBusinessQuote)
            {
                type = QuoteType.Motor;
            }
            else if (quote is HomeNewBusinessQuote)
            {
                type = QuoteType.Home;
            }
            else
            {
                // A quote of a kind the Explore tab cannot show.
                return null;
            }

            if (!quote.AnnualPremium.HasValue)
            {
                // The list shows the premium; a quote without one is left out rather than shown at zero.
                return null;
            }

            return new QuoteDetail
            {
                Reference = quote.QuoteReference,
                Type = type,
                Premium = quote.AnnualPremium.Value
            };
        }
    }
}
