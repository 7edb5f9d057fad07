using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Customer;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the customer's group (workplace) accounts and publishes GroupAccountRetrievalSuccessEvent / GroupAccountRetrievalFailedEvent per account and GroupAccountsRetrievalCompletedEvent at the end.
    /// Each account's details (valuation, products) replace the summary on the stored customer
    /// before its success event goes out; the account's products join the customer's products
    /// in full (in place of the ones stored for that account before).
    /// </summary>
    public class GroupAccountSyncBackgroundBehavior : CustomerSyncBackgroundBehavior
    {
        public GroupAccountSyncBackgroundBehavior(ICustomerService customerService,
                                                  IBasicRepository<CustomerModel> customerRepository,
                                                  IEventBusPublisher eventBusPublisher)
            : base(customerService, customerRepository, eventBusPublisher)
        {
        }

        /// <summary>
        /// Group accounts are products: they are synced on the products sync's triggers (the
        /// dashboard shown), so the dashboard hears each account's result.
        /// </summary>
        protected override string TriggerConfigurationName => "ProductsSyncBackgroundBehavior";

        protected override async Task Sync()
        {
            var customer = await GetCustomer();
            var accounts = (customer.GroupAccounts ?? new List<GroupAccount>())
                .Concat(customer.NorravoGroupAccounts ?? new List<NorravoGroupAccount>())
                .Where(a => a != null)
                .ToList();

            foreach (var summary in accounts)
            {
                GroupAccount account;
                if (summary is NorravoGroupAccount)
                {
                    var answer = await CustomerService.GetGroupAccount<NorravoGroupAccount>(summary.AccountNumber);
                    account = answer.Error == null ? answer.ResultData : null;
                    if (account != null)
                        await Store(customer => Replace(customer.NorravoGroupAccounts, summary, (NorravoGroupAccount)account), account);
                }
                else
                {
                    var answer = await CustomerService.GetGroupAccount<GroupAccount>(summary.AccountNumber);
                    account = answer.Error == null ? answer.ResultData : null;
                    if (account != null)
                        await Store(customer => Replace(customer.GroupAccounts, summary, account), account);
                }

                if (account == null)
                {
                    EventBusPublisher.PublishEvent(new GroupAccountRetrievalFailedEvent { GroupAccountNumber = summary.AccountNumber });
                    continue;
                }

                EventBusPublisher.PublishEvent(new GroupAccountRetrievalSuccessEvent { GroupAccount = account });
            }

            EventBusPublisher.PublishEvent(new GroupAccountsRetrievalCompletedEvent());
        }

        private async Task Store(System.Action<CustomerModel> change, GroupAccount account)
        {
            var customer = await GetCustomer();
            change(customer);
            if (customer.Products != null)
            {
                foreach (var stored in customer.Products.OfType<GroupProduct>().Where(p => p.AccountNumber == account.AccountNumber).ToList())
                    customer.Products.Remove(stored);
                foreach (var product in account.Products ?? new List<GroupProduct>())
                {
                    // The account's answer is the products' full record.
                    product.IsLoadingCompleted = true;
                    customer.Products.Add(product);
                }
            }

            await CustomerRepository.Update(customer);
        }

        private static void Replace<T>(IList<T> list, GroupAccount summary, T details) where T : GroupAccount
        {
            if (list == null)
            {
                return;
            }

            var index = list.ToList().FindIndex(a => a != null && a.AccountNumber == summary.AccountNumber);
            if (index >= 0)
            {
                list[index] = details;
            }
        }
    }
}
