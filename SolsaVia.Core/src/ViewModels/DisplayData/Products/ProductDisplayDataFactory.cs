/*
 * Builds card display data for a customer's products and MyMoney platform accounts. Items split
 * into a personal list (no employer name) and a workplace list (with an employer name), or a
 * single item is found by its secure number. Each call fetches the customer synchronously from the
 * repository and picks a mapper per item through the mapper factory. It then stamps every card
 * element's DataContext with that item's secure policy or account number. Group and MyMoney
 * products are left out of the product lists, since MyMoney accounts come from the platform
 * accounts instead.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.DisplayData.Products
{
    public class ProductDisplayDataFactory : IProductDisplayDataFactory
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IDisplayDataMapperFactory _displayDataMapperFactory;
        private readonly AppConfiguration _appConfiguration;

        public ProductDisplayDataFactory(IBasicRepository<Customer> customerRepository,
            IDisplayDataMapperFactory displayDataMapperFactory, AppConfiguration appConfiguration)
        {
            _customerRepository = customerRepository;
            _displayDataMapperFactory = displayDataMapperFactory;
            _appConfiguration = appConfiguration;
        }

        public IList<CardDisplayData> GetDisplayData()
        {
            // This blocks on the async repository call. A null customer or missing collections
            // flow through the ?. chain as null and give an empty list.
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            var products = customer?.Products?.Where(p => !(p is GroupProduct) && !(p is MyMoneyProduct) &&
                                                                  p.EmployerName.IsNullOrEmpty()).ToList();
            var displayData = new List<CardDisplayData>();
            if (products.IsNotNullOrEmpty())
            {
                // With the motor toggle off, motor products are dropped only from this personal
                // list; GetWorkplaceDisplayData and GetDisplayData(tag) do not check it.
                if (!_appConfiguration.FeatureToggles.BellalinOnlineMotorEnabled)
                {
                    products = products.Where(p => !(p is BellalinOnlineMotorProduct)).ToList();
                }

                foreach (var product in products)
                {
                    var cardDisplayData = GetCardDisplayData(product);
                    displayData.Add(cardDisplayData);
                }
            }

            // Accounts are appended after all products, so cards keep a products-then-accounts
            // order.
            var accounts = customer?.PlatformAccounts?.MyMoneyAccounts?.Where(a => a.EmployerName.IsNullOrEmpty())
                .ToList();
            if (accounts.IsNotNullOrEmpty())
            {
                displayData.AddRange(accounts.Select(account => GetAccountCardDisplayData(account)));
            }

            return displayData;
        }

        public IList<CardDisplayData> GetWorkplaceDisplayData()
        {
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();

            var products = customer?.Products?.Where(p =>
                !(p is GroupProduct) && !(p is MyMoneyProduct) &&
                p.EmployerName.IsNotNullOrEmpty()).ToList();

            // Workplace accounts use a whitespace-aware check while the personal list uses
            // IsNullOrEmpty, so an account whose employer name is only spaces appears in neither
            // list.
            var accounts = customer?.PlatformAccounts?.MyMoneyAccounts?.Where(a => a.EmployerName.IsNotNullOrWhitespace())
                .ToList();
            var displayData = new List<CardDisplayData>();
            if (products.IsNotNullOrEmpty())
            {
                displayData.AddRange(products.Select(product => GetCardDisplayData(product)));
            }

            if (accounts.IsNotNullOrEmpty())
            {
                displayData.AddRange(accounts.Select(account => GetAccountCardDisplayData(account)));
            }

            return displayData;
        }

        /// <summary>
        /// The tag is matched against product policy numbers and account numbers. If both match,
        /// the account card wins because it is assigned last, and null is returned when neither
        /// matches. Group products are not excluded here.
        /// </summary>
        public CardDisplayData GetDisplayData(string tag)
        {
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            var product =
                customer?.Products?.FirstOrDefault(p => p.SecurePolicyNumber == tag && !(p is MyMoneyProduct));

            var account = customer?.PlatformAccounts?.MyMoneyAccounts?.FirstOrDefault(a => a.SecureAccountNumber == tag);
            CardDisplayData cardDisplayData = null;
            if (product != null)
            {
                cardDisplayData = GetCardDisplayData(product);
            }

            if (account != null)
            {
                cardDisplayData = GetAccountCardDisplayData(account);
            }

            return cardDisplayData;
        }

        /// <summary>
        /// Delegates entirely to the mapper factory; this card does not depend on the customer.
        /// </summary>
        public CardDisplayData GetUnsupportedProductsMessageDisplayData()
        {
            var unsupportedProductsMessageMapper = _displayDataMapperFactory.GetUnsupportedProductsMessageDisplayDataMapper();
            return unsupportedProductsMessageMapper.GetDisplayData();
        }

        private CardDisplayData GetCardDisplayData(Product product)
        {
            var mapper = _displayDataMapperFactory.GetProductDisplayDataMapper(product);
            var mappedDisplayData = mapper.GetDisplayData(product);
            SetMappedDisplayDataElements(product.SecurePolicyNumber, mappedDisplayData);
            return mappedDisplayData;
        }

        private CardDisplayData GetAccountCardDisplayData(Bellalin.Mobile.Models.PlatformAccount.Account account)
        {
            var mapper = _displayDataMapperFactory.GetPlatformAccountDisplayDataMapper(account);
            var mappedDisplayData = mapper.GetDisplayData(account);
            SetMappedDisplayDataElements(account.SecureAccountNumber, mappedDisplayData);
            return mappedDisplayData;
        }

        /// <summary>
        /// Rewrites each element whose DataContext differs from the given number. For example,
        /// elements with contexts "A" and "B" and number "B" get the first set to "B" and leave the
        /// second as is. Null or empty Elements are left alone.
        /// </summary>
        private void SetMappedDisplayDataElements(string policyNumber, CardDisplayData mappedDisplayData)
        {
            if (mappedDisplayData.Elements.IsNotNullOrEmpty() &&
                mappedDisplayData.Elements.Any(e => e.DataContext != policyNumber))
            {
                var outOfSyncElements = mappedDisplayData.Elements.Where(e => e.DataContext != policyNumber);
                foreach (var element in outOfSyncElements)
                {
                    element.DataContext = policyNumber;
                }
            }
        }
    }
}
