/*
 * Serves policy document lists from an in-memory cache keyed by secure policy number. A
 * thread-pool task fills the cache: it maps the secure number to a policy number through the
 * stored customer, fetches the list, splits it into current and future documents and publishes the
 * outcome. Single-document downloads go straight to the service and only report success or
 * failure.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Documents
{
    /// <summary>
    /// Keeps each policy's document list once it has been fetched. A policy not fetched yet (or
    /// whose fetch failed) answers NotAttempted and is fetched now; the outcome follows as
    /// DocumentsRetrievalSuccessEvent or DocumentsRetrievalErrorEvent. Events are published on the
    /// main thread, after the screen that asked has subscribed.
    /// </summary>
    public class DocumentsBehavior : IDocumentsBehavior
    {
        private readonly ICustomerService _customerService;
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IMainThreadComponent _mainThread;
        /// <summary>
        /// Concurrent because Retrieve writes from a pool thread while GetPolicyDocuments reads on
        /// the caller's thread; only successful fetches are added, and this class never removes an
        /// entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, PolicyDocuments> _documents = new ConcurrentDictionary<string, PolicyDocuments>();

        public DocumentsBehavior(ICustomerService customerService,
                                 IBasicRepository<CustomerModel> customerRepository,
                                 IEventBusPublisher eventBusPublisher,
                                 IMainThreadComponent mainThread)
        {
            _customerService = customerService;
            _customerRepository = customerRepository;
            _eventBusPublisher = eventBusPublisher;
            _mainThread = mainThread;
        }

        public Task<PolicyDocuments> GetPolicyDocuments(string securePolicyNumber)
        {
            if (securePolicyNumber != null && _documents.TryGetValue(securePolicyNumber, out var documents))
            {
                return Task.FromResult(documents);
            }

            // Not awaited: the caller gets NotAttempted at once and hears the result by event.
            // Nothing marks a fetch as in flight, so asking again before it ends starts another
            // one.
            Task.Run(() => Retrieve(securePolicyNumber));
            return Task.FromResult(new PolicyDocuments { RetrievalStatus = PolicyDocumentRetrievalStatus.NotAttempted });
        }

        public async Task GetPolicyDocument(PolicyDocument policyDocument)
        {
            var answer = await _customerService.GetDocument(policyDocument.Id).ConfigureAwait(false);
            // An empty payload counts as a failure, the same as an error or a missing payload.
            if (answer.Error != null || answer.ResultData == null || answer.ResultData.Length == 0)
            {
                Publish(new DocumentRetrievalErrorEvent());
                return;
            }

            Publish(new DocumentRetrievalSuccessEvent { DocumentId = policyDocument.Id, DocumentName = policyDocument.Name });
        }

        private async Task Retrieve(string securePolicyNumber)
        {
            var customer = await _customerRepository.Get<CustomerModel>().ConfigureAwait(false);
            // The service is called with the plain policy number, so the secure one is matched
            // against the stored customer's products. With no stored customer or no match, no
            // request is made and the error event goes out.
            var product = customer?.Products?.FirstOrDefault(p => p != null && p.SecurePolicyNumber == securePolicyNumber);
            var answer = product == null ? null : await _customerService.GetDocuments(product.PolicyNumber).ConfigureAwait(false);
            if (answer == null || answer.Error != null || answer.ResultData == null)
            {
                Publish(new DocumentsRetrievalErrorEvent());
                return;
            }

            // Taken once, so both filters compare each document against the same instant.
            var now = DateTime.UtcNow;
            var all = answer.ResultData.Where(d => d != null).ToList();
            var documents = new PolicyDocuments
            {
                RetrievalStatus = PolicyDocumentRetrievalStatus.Success,
                CurrentDocuments = all.Where(d => !DocumentsRetrievalBackgroundBehavior.IsFuture(d, now)).ToList(),
                FutureDocuments = all.Where(d => DocumentsRetrievalBackgroundBehavior.IsFuture(d, now)).ToList()
            };
            // Cached before publishing, so a screen that reacts to the event by asking again gets
            // the Success entry.
            _documents[securePolicyNumber] = documents;
            Publish(new DocumentsRetrievalSuccessEvent { CurrentDocuments = documents.CurrentDocuments, FutureDocuments = documents.FutureDocuments });
        }

        private void Publish<TEvent>(TEvent evt) => _mainThread.RunOnMainThread(() => _eventBusPublisher.PublishEvent(evt));
    }
}
