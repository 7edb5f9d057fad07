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
    public class ProductsSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly ICustomerService _customerService;
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IEventBusPublisher _eventBusPublisher;

        public ProductsSyncBackgroundBehavior(ICustomerService customerService,
                                              IBasicRepository<CustomerModel> customerRepository,
                                              IEventBusPublisher eventBusPublisher)
        {
            _customerService = customerService;
            _customerRepository = customerRepository;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var customer = await _customerRepository.Get<CustomerModel>();
            var summaries = customer.Products?.Where(p => p != null).ToList() ?? Enumerable.Empty<Product>().ToList();

            foreach (var summary in summaries)
            {
                if (summary.IsDpaLocked(customer.CustomerDpaLevel))
                {
                    _eventBusPublisher.PublishEvent(new ProductRetrievalAbortedEvent { SecurePolicyNumber = summary.SecurePolicyNumber });
                    continue;
                }

                var answer = await _customerService.GetProduct(summary.PolicyNumber);
                if (answer.Error != null || answer.ResultData == null)
                {
                    _eventBusPublisher.PublishEvent(new ProductRetrievalFailedEvent());
                    _eventBusPublisher.PublishEvent(new ProductRetrievalAbortedEvent { SecurePolicyNumber = summary.SecurePolicyNumber });
                    continue;
                }

                var product = answer.ResultData;
                product.IsLoadingCompleted = true;
                await ReplaceStoredProduct(summary, product);
                _eventBusPublisher.PublishEvent(new ProductRetrievalSuccessEvent { Product = product });
            }

            _eventBusPublisher.PublishEvent(new ProductsRetrievalCompletedEvent());
        }

        private async Task ReplaceStoredProduct(Product summary, Product product)
        {
            var customer = await _customerRepository.Get<CustomerModel>();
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
            await _customerRepository.Update(customer);
        }
    }
}
