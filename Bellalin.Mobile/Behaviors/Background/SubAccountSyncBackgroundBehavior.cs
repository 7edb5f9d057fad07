using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the sub-accounts of the customer's platform (MyMoney) accounts. The insurer lists
    /// them inside the platform accounts, so the fresh sub-accounts (valuations) replace those of
    /// the stored accounts with the same number, and PlatformAccountRetrievalSuccessEvent /
    /// PlatformAccountRetrievalFailedEvent tells Home to redraw them.
    /// </summary>
    public class SubAccountSyncBackgroundBehavior : CustomerSyncBackgroundBehavior
    {
        public SubAccountSyncBackgroundBehavior(ICustomerService customerService,
                                                IBasicRepository<CustomerModel> customerRepository,
                                                IEventBusPublisher eventBusPublisher)
            : base(customerService, customerRepository, eventBusPublisher)
        {
        }

        protected override async Task Sync()
        {
            var customer = await GetCustomer();
            var storedAccounts = customer?.PlatformAccounts?.MyMoneyAccounts?.Where(a => a != null).ToList();
            if (storedAccounts == null || storedAccounts.Count == 0)
            {
                // No platform account: no sub-accounts to ask for.
                return;
            }

            var answer = await CustomerService.GetPlatformAccounts();
            if (answer.Error != null || answer.ResultData == null)
            {
                EventBusPublisher.PublishEvent(new PlatformAccountRetrievalFailedEvent());
                return;
            }

            customer = await GetCustomer();
            var fetchedAccounts = answer.ResultData.MyMoneyAccounts?.Where(a => a != null).ToList();
            foreach (var stored in customer.PlatformAccounts?.MyMoneyAccounts?.Where(a => a != null) ?? Enumerable.Empty<Models.PlatformAccount.Account>())
            {
                var fetched = fetchedAccounts?.FirstOrDefault(a => a.AccountNumber == stored.AccountNumber);
                if (fetched?.SubAccounts != null)
                {
                    stored.SubAccounts = fetched.SubAccounts;
                }
            }

            await CustomerRepository.Update(customer);
            EventBusPublisher.PublishEvent(new PlatformAccountRetrievalSuccessEvent());
        }
    }
}
