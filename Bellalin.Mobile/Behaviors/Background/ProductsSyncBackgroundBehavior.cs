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
    /// Retrieves the details of every product on the customer record and publishes ProductRetrievalSuccessEvent / ProductRetrievalAbortedEvent per product and ProductsRetrievalCompletedEvent at the end.
    /// A product above the customer's data-protection level is not fetched (its details stay
    /// locked): it is reported aborted. The stored customer gets each full product before its
    /// success event goes out, so Home rebuilds the card from it.
    /// </summary>
    public class ProductsSyncBackgroundBehavior : CustomerSyncBackgroundBehavior
    {
        public ProductsSyncBackgroundBehavior(ICustomerService customerService,
                                              IBasicRepository<CustomerModel> customerRepository,
                                              IEventBusPublisher eventBusPublisher)
            : base(customerService, customerRepository, eventBusPublisher)
        {
        }

        protected override async Task Sync()
        {
            var customer = await GetCustomer();
            var summaries = customer.Products?.Where(p => p != null).ToList() ?? Enumerable.Empty<Product>().ToList();

            foreach (var summary in summaries)
            {
                if (summary.IsDpaLocked(customer.CustomerDpaLevel))
                {
                    EventBusPublisher.PublishEvent(new ProductRetrievalAbortedEvent { SecurePolicyNumber = summary.SecurePolicyNumber });
                    continue;
                }

                var answer = await CustomerService.GetProduct(summary.PolicyNumber);
                if (answer.Error != null || answer.ResultData == null)
                {
                    EventBusPublisher.PublishEvent(new ProductRetrievalFailedEvent());
                    EventBusPublisher.PublishEvent(new ProductRetrievalAbortedEvent { SecurePolicyNumber = summary.SecurePolicyNumber });
                    continue;
                }

                var product = answer.ResultData;
                product.IsLoadingCompleted = true;
                await ReplaceStoredProduct(summary, product);
                EventBusPublisher.PublishEvent(new ProductRetrievalSuccessEvent { Product = product });
            }

            EventBusPublisher.PublishEvent(new ProductsRetrievalCompletedEvent());
        }

        private async Task ReplaceStoredProduct(Product summary, Product product)
        {
            var customer = await GetCustomer();
            var index = customer.Products.IndexOf(summary);
            if (index < 0)
            {
                index = customer.Products.ToList().FindIndex(p => p != null && p.PolicyNumber == summary.PolicyNumber);
            }

            if (index < 0)
            {
                // The customer was replaced meanwhile (a new login): this product is no longer theirs.
                return;
            }

            customer.Products[index] = product;
            await CustomerRepository.Update(customer);
        }
    }
}
