using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.PlatformAccounts
{
    /// <summary>
    /// Retrieves the customer's platform (MyMoney) accounts and publishes PlatformAccountRetrievalSuccessEvent / PlatformAccountRetrievalFailedEvent.
    /// The accounts (with their sub-accounts) replace those on the stored customer first.
    /// </summary>
    public class PlatformAccountRetrievalBackgroundBehavior : CustomerSyncBackgroundBehavior
    {
        public PlatformAccountRetrievalBackgroundBehavior(ICustomerService customerService,
                                                          IBasicRepository<CustomerModel> customerRepository,
                                                          IEventBusPublisher eventBusPublisher)
            : base(customerService, customerRepository, eventBusPublisher)
        {
        }

        protected override async Task Sync()
        {
            var answer = await CustomerService.GetPlatformAccounts();
            if (answer.Error != null || answer.ResultData == null)
            {
                EventBusPublisher.PublishEvent(new PlatformAccountRetrievalFailedEvent());
                return;
            }

            var customer = await GetCustomer();
            customer.PlatformAccounts = answer.ResultData;
            await CustomerRepository.Update(customer);
            EventBusPublisher.PublishEvent(new PlatformAccountRetrievalSuccessEvent());
        }
    }
}
