/*
 * Keeps two session stores behind one lock. The first is the summary list with its retrieval
 * state, filled by QuotesRetrieved or emptied by QuotesRetrievalFailed; the second is a
 * per-reference cache of full quotes that GetQuote fills on demand through FetchQuote. Event-bus
 * subscriptions move the state to Failure on the download error event, and back to Pending with
 * both stores emptied on logout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.NewBusinessQuotes;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Quotes;
using Bellalin.Mobile.ViewModels.DisplayData;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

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
        /// <summary>
        /// Full quotes by reference; only successful fetches are added, so a reference that failed
        /// is fetched again on the next call.
        /// </summary>
        private readonly IDictionary<string, QuoteResult> _fullQuotes = new Dictionary<string, QuoteResult>();
        private NewBusinessQuotesRetrievalState _state = NewBusinessQuotesRetrievalState.Pending;
        private IList<QuoteDetail> _quotes = new List<QuoteDetail>();

        private readonly IQuotesService _quotesService;
        private readonly IBasicRepository<CustomerModel> _customerRepository;

        public NewBusinessQuotesRetrievalBehavior(IEventBus eventBus, IQuotesService quotesService, IBasicRepository<CustomerModel> customerRepository)
        {
            _quotesService = quotesService;
            _customerRepository = customerRepository;
            if (eventBus != null)
            {
                _subscriptions.Add(eventBus.Connect<NewBusinessQuotesRetrievalErrorEvent>(_ => QuotesRetrievalFailed()));
                _subscriptions.Add(eventBus.Connect<LogoutSuccessEvent>(_ => Reset()));
            }
        }

        /// <summary>
        /// Before Success (Pending or Failure) the list is empty and only the state tells callers
        /// why. Groups are sorted by enum value, so Motor comes before Home: quotes [Home H1, Motor
        /// M1, Home H2] give [M1, H1].
        /// </summary>
        public Task<Result<QuotesResult>> GetHighestPriorityQuotes()
        {
            lock (_lock)
            {
                // One quote per product type: the first the insurer listed (it lists the most
                // recent first).
                var quotes = _state == NewBusinessQuotesRetrievalState.Success
                    ? _quotes.Where(q => q != null).GroupBy(q => q.Type).OrderBy(g => g.Key).Select(g => g.First()).ToList()
                    : new List<QuoteDetail>();
                // The Result never carries an error here; a failed download shows as
                // RetrievalState Failure.
                return Task.FromResult(new Result<QuotesResult>(new QuotesResult { RetrievalState = _state, Quotes = quotes }));
            }
        }

        public async Task<Result<QuoteResult>> GetQuote(string quoteReference)
        {
            // The lock is released before the fetch because C# does not allow await inside a lock.
            // Two callers missing the same reference may therefore both fetch it, and the later
            // answer is the one kept.
            lock (_lock)
            {
                // A null reference is never cached, so it always goes to the service.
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
                // Copies the list, so later changes to the caller's list do not reach the store;
                // null becomes an empty list.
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

        /// <summary>
        /// The full quote from the insurer's quote service; the customer who saved it is its
        /// principal policyholder. A failed fetch gives the error and no quote.
        /// </summary>
        protected virtual async Task<Result<QuoteResult>> FetchQuote(string quoteReference)
        {
            var answer = await _quotesService.GetQuote(quoteReference);
            if (answer.Error != null || answer.ResultData == null)
            {
                return new Result<QuoteResult>(error: answer.Error);
            }

            // With no stored customer or profile, the policy holder gets a null name and address,
            // but the quote is still returned.
            var profile = (await _customerRepository.Get<CustomerModel>())?.Profile;
            var name = profile?.Name;
            // FullName joins the non-empty parts of title, first name and last name with spaces:
            // Title "Mr", FirstName null and LastName "Lee" give "Mr Lee". A null name gives null.
            return new Result<QuoteResult>(new QuoteResult
            {
                Quote = answer.ResultData,
                PrincipalPolicyHolder = new PrincipalPolicyHolder
                {
                    FullName = name == null ? null : string.Join(" ", new[] { name.Title, name.FirstName, name.LastName }.Where(part => !string.IsNullOrEmpty(part))),
                    Address = profile?.Address
                }
            });
        }

        /// <summary>
        /// Runs on logout; clearing the full-quote cache keeps one customer's quotes from being
        /// served after the next sign-in.
        /// </summary>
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
