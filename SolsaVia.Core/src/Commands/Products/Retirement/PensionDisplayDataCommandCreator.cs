/*
 * Builds the card actions for a pension product and picks which detail screen opens. View details
 * calls a private check that looks the policy up among the stored customer's products and tests
 * its pension provider. It then navigates to either the native pension view model or the generic
 * pension product detail view model, with the pension view-details tag. Calls and web management
 * are delegated unchanged, and the remaining actions return null.
 */
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Core.ViewModels.Products.Detail.Pension;

namespace SolsaVia.Core.Commands.Products.Retirement
{
    public class PensionDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly IBasicRepository<global::Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly ISingleUseNavigationCommandCreator _navigationCommandCreator;
        private readonly IWebNavigationCommandCreator _webNavigationCommandCreator;
        /// <summary>
        /// Supplies the feature toggle that admits one provider to the native journey.
        /// </summary>
        private readonly AppConfiguration _appConfiguration;

        public PensionDisplayDataCommandCreator(
            IBasicRepository<global::Bellalin.Mobile.Models.Customer.Customer> customerRepository,
            ICallCommandCreator callCommandCreator,
            ISingleUseNavigationCommandCreator navigationCommandCreator,
            IWebNavigationCommandCreator webNavigationCommandCreator,
            AppConfiguration appConfiguration)
        {
            _customerRepository = customerRepository;
            _navigationCommandCreator = navigationCommandCreator;
            _callCommandCreator = callCommandCreator;
            _webNavigationCommandCreator = webNavigationCommandCreator;
            _appConfiguration = appConfiguration;
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.Product product, string analyticsTag = null)
        {
            // The analyticsTag argument is ignored, and both branches report the pension
            // view-details tag. Example: a policy held with provider Diligenta goes to
            // PensionViewModel, while one whose provider is not matched goes to
            // PensionProductDetailViewModel.
            return UseNativePensionJourney(product.PolicyNumber)
                ? _navigationCommandCreator.CreateProductNavigationCommand<PensionViewModel>(product, DisplayDataTags.PensionViewDetailsActionTag)
                : _navigationCommandCreator.CreateProductNavigationCommand<PensionProductDetailViewModel>(product, DisplayDataTags.PensionViewDetailsActionTag);
        }

        public IAsyncCommand CreateViewDetailsCommand(Bellalin.Mobile.Models.Products.GroupAccount groupAccount, string analyticsTag = null)
        {
            return null;
        }

        public IAsyncCommand CreateContactUsCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateRenewCommand(string identifier)
        {
            return null;
        }

        public IAsyncCommand CreateViewRenewCommand(string identifier = null)
        {
            return null;
        }

        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier)
        {
            return _callCommandCreator.CreateCallCommand(phoneNumber, identifier);
        }

        public IAsyncCommand CreateWebManagementCommand(string identifier)
        {
            return _webNavigationCommandCreator.CreatePolicyDeepLinkCommand(identifier);
        }

        private bool UseNativePensionJourney(string policyNumber)
        {
            // Defaults to the generic journey, so an empty policy number, a missing product or a
            // non-pension product all return false.
            var useNativeJourney = false;

            if (policyNumber.IsNotNullOrEmpty())
            {
                // Blocks the calling thread until the repository returns the customer, since both
                // this check and its caller are synchronous.
                var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();

                // Matches on the exact policy number. With duplicates the first product wins, and
                // no match gives null, which fails the type test below.
                var product = customer.Products.FirstOrDefault(x => x.PolicyNumber == policyNumber);

                if (product is PensionProduct pensionProduct)
                {
                    // Unisure and Diligenta always qualify, while Administrator qualifies only
                    // when its native pension toggle is on. For example, an Administrator policy
                    // with the toggle off returns false. Provider names are compared
                    // case-sensitively.
                    useNativeJourney = pensionProduct.PensionProvider == "Unisure"
                        || (_appConfiguration.FeatureToggles.AdministratorNativePensionEnabled && pensionProduct.PensionProvider == "Administrator")
                        || pensionProduct.PensionProvider == "Diligenta";
                }
            }

            return useNativeJourney;
        }
    }
}
