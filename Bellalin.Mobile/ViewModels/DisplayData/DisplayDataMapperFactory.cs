using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData.HighPriorityPropositions;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Section;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Resolves the mappers from the container by their registration names, so an app can replace
    /// one (for example "LockedProductDisplayDataMapper") by registering its own under that name.
    /// </summary>
    public class DisplayDataMapperFactory : IDisplayDataMapperFactory
    {
        public const string ProductDisplayDataMapperName = nameof(ProductDisplayDataMapper);
        public const string LockedProductDisplayDataMapperName = nameof(LockedProductDisplayDataMapper);

        private readonly ILazyResolver _lazyResolver;
        private readonly IBasicRepository<CustomerModel> _customerRepository;

        public DisplayDataMapperFactory(ILazyResolver lazyResolver, IBasicRepository<CustomerModel> customerRepository)
        {
            _lazyResolver = lazyResolver;
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// A product above the customer's data-protection level gets the locked card.
        /// </summary>
        public IProductDisplayDataMapper GetProductDisplayDataMapper(Product product)
        {
            // Callers build cards synchronously off the main thread, as ProductDisplayDataFactory does.
            var customer = _customerRepository.Get<CustomerModel>().GetAwaiter().GetResult();
            var customerDpaLevel = customer?.CustomerDpaLevel ?? 0;
            var name = product.IsDpaLocked(customerDpaLevel) ? LockedProductDisplayDataMapperName : ProductDisplayDataMapperName;
            return _lazyResolver.Resolve<IProductDisplayDataMapper>(name);
        }

        public IPlatformAccountDisplayDataMapper GetPlatformAccountDisplayDataMapper(Account account)
        {
            return _lazyResolver.Resolve<IPlatformAccountDisplayDataMapper>();
        }

        public ISectionHeaderDisplayDataMapper GetSectionHeaderDisplayDataMapper(DisplayDataSectionType sectionType)
        {
            return _lazyResolver.Resolve<ISectionHeaderDisplayDataMapper>();
        }

        public IUnsupportedProductsMessageDisplayDataMapper GetUnsupportedProductsMessageDisplayDataMapper()
        {
            return _lazyResolver.Resolve<IUnsupportedProductsMessageDisplayDataMapper>();
        }

        /// <summary>
        /// The app registers these under the type's name ("Snapshot", "MyDrive").
        /// </summary>
        public IHighPriorityPropositionDisplayDataMapper GetHighPriorityPropositionDisplayDataMapper(HighPriorityDisplayDataType displayDataType)
        {
            return _lazyResolver.Resolve<IHighPriorityPropositionDisplayDataMapper>(displayDataType.ToString());
        }
    }
}
