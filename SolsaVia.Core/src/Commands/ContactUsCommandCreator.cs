/*
 * Produces the command that opens a contact-us detail screen for one of the customer's products,
 * chosen by policy number. At construction it builds a table that maps product type strings to
 * navigation factories, using the navigation command creator passed in. CreateContactUsCommand
 * then finds the product in the stored customer. If that product's type is in the table, it asks
 * the matching factory for a navigation command that carries the product.
 */
using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail;
using static Bellalin.Mobile.Application.Support.Extensions.ListExtensions;

namespace SolsaVia.Core.Commands
{
    public class ContactUsCommandCreator : IContactUsCommandCreator
    {
        private readonly IBasicRepository<Customer> _customerRepository;

        /// <summary>
        /// Keys are matched against Product.ProductType with the default case-sensitive string
        /// comparison; every FL-prefixed type leads to the same PeltaVia detail view model, while
        /// Breakdown has its own.
        /// </summary>
        private readonly IDictionary<string, Func<Product, IAsyncCommand>> _navigationFunctions;

        public ContactUsCommandCreator(
            IBasicRepository<Customer> customerRepository,
            INavigationCommandCreator navigationCommandCreator)
        {
            _customerRepository = customerRepository;

            _navigationFunctions = new Dictionary<string, Func<Product, IAsyncCommand>>
            {
                {"Breakdown", p => navigationCommandCreator.CreateProductNavigationCommand<BreakdownContactUsDetailViewModel>(p)},

                {"FLAnnuity", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLPension", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLEndowment", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLProtection", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLWholeOfLife", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLInvestmentBond", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLPureProtection", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLSavingsWholeOfLife", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
                {"FLStocksAndSharesISA", p => navigationCommandCreator.CreateProductNavigationCommand<PeltaViaContactUsDetailViewModel>(p)},
            };
        }

        /// <summary>
        /// Returns null when no product with this policy number is found or when the product's type
        /// has no entry; for example, a product of type "Motor" gives null here, so callers have to
        /// handle a missing command.
        /// </summary>
        public IAsyncCommand CreateContactUsCommand(string identifier)
        {
            IAsyncCommand contactUsCommand = null;
            // The customer is read by waiting synchronously on the repository task.
            var customer = _customerRepository.Get<Customer>().Result;
            if (customer.Products.TrySingle(out var product, p => p.PolicyNumber == identifier)
                && _navigationFunctions.TryGetValue(product.ProductType, out var getNavigationCommand))
            {
                contactUsCommand = getNavigationCommand(product);
            }

            return contactUsCommand;
        }
    }
}
