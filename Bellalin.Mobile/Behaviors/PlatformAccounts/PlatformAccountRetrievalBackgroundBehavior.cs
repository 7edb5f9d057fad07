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
    /// The accounts (with their sub-accounts) replace those on the stored customer first; on a
    /// failure the stored accounts keep no sub-accounts.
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
            var customer = await GetCustomer();
            if (answer.Error != null || answer.ResultData == null)
            {
                // The stored sub-accounts are not shown as current: each account's card offers to
                // call or manage the account online instead.
                foreach (var account in customer.PlatformAccounts.MyMoneyAccounts)
                {
                    account.SubAccounts.Clear();
                }

                await CustomerRepository.Update(customer);
                EventBusPublisher.PublishEvent(new PlatformAccountRetrievalFailedEvent());
                return;
            }

            customer.PlatformAccounts = answer.ResultData;
            await CustomerRepository.Update(customer);
            EventBusPublisher.PublishEvent(new PlatformAccountRetrievalSuccessEvent());
        }
    }
}
