using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Base of the syncs that fetch a part of the customer record from the customer service,
    /// store it on the stored customer and publish the outcome on the bus.
    /// </summary>
    public abstract class CustomerSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected CustomerSyncBackgroundBehavior(ICustomerService customerService,
                                                 IBasicRepository<CustomerModel> customerRepository,
                                                 IEventBusPublisher eventBusPublisher)
        {
            CustomerService = customerService;
            CustomerRepository = customerRepository;
            EventBusPublisher = eventBusPublisher;
        }

        protected ICustomerService CustomerService { get; }

        protected IBasicRepository<CustomerModel> CustomerRepository { get; }

        protected IEventBusPublisher EventBusPublisher { get; }

        protected Task<CustomerModel> GetCustomer() => CustomerRepository.Get<CustomerModel>();
    }
}
