/*
 * Runs as a triggered sync over the stored customer. It reads the customer once, drops the
 * products it may not ask about, then awaits one documents request per product in turn, so the
 * events go out in product order. Each answer is split by a UTC instant taken once that answer has
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the document lists of the customer's policies and publishes DocumentsRetrievalSuccessEvent / DocumentsRetrievalErrorEvent.
    /// One event per policy; a policy above the customer's data-protection level is not asked for.
    /// Documents whose effective date is still to come (e.g. a renewal invitation) are future
    /// documents, the others current.
    /// </summary>
    public class DocumentsRetrievalBackgroundBehavior : CustomerSyncBackgroundBehavior
    {
        public DocumentsRetrievalBackgroundBehavior(ICustomerService customerService,
                                                    IBasicRepository<CustomerModel> customerRepository,
                                                    IEventBusPublisher eventBusPublisher)
            : base(customerService, customerRepository, eventBusPublisher)
        {
        }

        protected override async Task Sync()
        {
            var customer = await GetCustomer();
            // Null products are skipped. A null customer or product list ends the sync without
            // publishing anything.
            var products = customer?.Products?.Where(p => p != null && !p.IsDpaLocked(customer.CustomerDpaLevel)).ToList();
            if (products == null)
            {
                return;
            }

            foreach (var product in products)
            {
                var answer = await CustomerService.GetDocuments(product.PolicyNumber);
                // A failed call or an empty answer publishes an error for this policy only, and
                // the loop goes on to the next.
                if (answer.Error != null || answer.ResultData == null)
                {
                    EventBusPublisher.PublishEvent(new DocumentsRetrievalErrorEvent());
                    continue;
                }

                // Taken once per policy, so both filters use the same instant and each document
                // lands in exactly one list.
                var now = DateTime.UtcNow;
                var documents = answer.ResultData.Where(d => d != null).ToList();
                EventBusPublisher.PublishEvent(new DocumentsRetrievalSuccessEvent
                {
                    CurrentDocuments = documents.Where(d => !IsFuture(d, now)).ToList(),
                    FutureDocuments = documents.Where(d => IsFuture(d, now)).ToList()
                });
            }
        }

        /// <summary>
        /// A document without an effective date counts as current. The date is converted to UTC
        /// before comparing: a local 10:00 in a UTC+1 zone becomes 09:00 UTC.
        /// </summary>
        internal static bool IsFuture(PolicyDocument document, DateTime nowUtc) =>
            document.EffectiveDate.HasValue && document.EffectiveDate.Value.ToUniversalTime() > nowUtc;
    }
}
