using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Holds the customer's saved quotes for the session. The state is Pending until the
    /// background download (NewBusinessQuotesRetrievalBackgroundBehavior) hands the quotes over
    /// through QuotesRetrieved, or fails (NewBusinessQuotesRetrievalErrorEvent); logging out
    /// forgets them.
    /// </summary>
    public class NewBusinessQuotesRetrievalBehavior : INewBusinessQuotesRetrievalBehavior, IDisposable
    {
        private readonly object _lock = new object();
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly IDictionary<string, QuoteResult> _fullQuotes = new Dictionary<string, QuoteResult>();
        private NewBusinessQuotesRetrievalState _state = NewBusinessQuotesRetrievalState.Pending;
        private IList<QuoteDetail> _quotes = new List<QuoteDetail>();

        public NewBusinessQuotesRetrievalBehavior(IEventBus eventBus)
        {
            if (eventBus != null)
            {
                _subscriptions.Add(eventBus.Connect<NewBusinessQuotesRetrievalErrorEvent>(_ => QuotesRetrievalFailed()));
                _subscriptions.Add(eventBus.Connect<LogoutSuccessEvent>(_ => Reset()));
            }
        }

        public Task<Result<QuotesResult>> GetHighestPriorityQuotes()
        {
            lock (_lock)
            {
                // One quote per product type: the first the insurer listed (it lists the most
                // recent first).
                var quotes = _state == NewBusinessQuotesRetrievalState.Success
                    ? _quotes.Where(q => q != null).GroupBy(q => q.Type).OrderBy(g => g.Key).Select(g => g.First()).ToList()
                    : new List<QuoteDetail>();
                return Task.FromResult(new Result<QuotesResult>(new QuotesResult { RetrievalState = _state, Quotes = quotes }));
            }
        }

        public async Task<Result<QuoteResult>> GetQuote(string quoteReference)
        {
            lock (_lock)
            {
                if (quoteReference != null && _fullQuotes.TryGetValue(quoteReference, out var known))
                    return new Result<QuoteResult>(known);
            }

            var result = await FetchQuote(quoteReference);
            if (result?.ResultData != null && quoteReference != null)
            {
                lock (_lock)
                {
                    _fullQuotes[quoteReference] = result.ResultData;
                }
            }

            return result;
        }

        /// <summary>
        /// Called by the background download with the quotes it got, before it publishes
        /// NewBusinessQuotesRetrievalSuccessEvent.
        /// </summary>
        public void QuotesRetrieved(IList<QuoteDetail> quotes)
        {
            lock (_lock)
            {
                _quotes = quotes?.ToList() ?? new List<QuoteDetail>();
                _state = NewBusinessQuotesRetrievalState.Success;
            }
        }

        public void QuotesRetrievalFailed()
        {
            lock (_lock)
            {
                _quotes = new List<QuoteDetail>();
                _state = NewBusinessQuotesRetrievalState.Failure;
            }
        }

        public void Dispose()
        {
            foreach (var subscription in _subscriptions)
                subscription.Dispose();
            _subscriptions.Clear();
        }

        // The full quote comes from the insurer's quote service (service layer).
        protected virtual Task<Result<QuoteResult>> FetchQuote(string quoteReference) =>
            throw new NotImplementedException("job 30");

        private void Reset()
        {
            lock (_lock)
            {
                _quotes = new List<QuoteDetail>();
                _fullQuotes.Clear();
                _state = NewBusinessQuotesRetrievalState.Pending;
            }
        }
    }
}
