/*
 * Fetches the signed-in customer through the customer service and reports the outcome in three
 * ways: a log line and an error event on failure, a repository write and a success event on
 * success, and the returned Result in both cases. Because of ConfigureAwait(false), the events may
 * be published off the calling thread.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Customer
{
    /// <summary>
    /// The customer retrieval at the end of login: the customer record (with product summaries)
    /// replaces the stored one before the success event goes out, so everything that hears it
    /// (the syncs, Home) reads the new customer.
    /// </summary>
    public class CustomerRetrievalBehavior : ICustomerRetrievalBehavior
    {
        private readonly ICustomerService _customerService;
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IEventBusPublisher _eventBusPublisher;

        public CustomerRetrievalBehavior(ICustomerService customerService,
                                         IBasicRepository<CustomerModel> customerRepository,
                                         IEventBusPublisher eventBusPublisher)
        {
            _customerService = customerService;
            _customerRepository = customerRepository;
            _eventBusPublisher = eventBusPublisher;
        }

        public async Task<Result<CustomerModel>> RetrieveCustomer()
        {
            var answer = await _customerService.GetCustomer().ConfigureAwait(false);
            // A reply with no error but no data still counts as a failure. ServerError is
            // substituted, so a failed Result always carries a non-null Error.
            if (answer.Error != null || answer.ResultData == null)
            {
                var error = answer.Error ?? new ServerError();
                // Only the error's type name is logged, for example ServerError for an empty
                // reply.
                Logger.Log("Customer retrieval failed: " + error.GetType().Name, nameof(CustomerRetrievalBehavior));
                _eventBusPublisher.PublishEvent(new CustomerRetrievalErrorEvent());
                return new Result<CustomerModel>(null, error);
            }

            var customer = answer.ResultData;
            await _customerRepository.Update(customer).ConfigureAwait(false);
            _eventBusPublisher.PublishEvent(new CustomerRetrievalSuccessEvent { Customer = customer });
            return new Result<CustomerModel>(customer);
        }
    }
}
