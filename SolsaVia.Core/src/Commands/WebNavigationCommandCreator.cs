/*
 * Builds commands that open a policy's details web journey from its policy number. On execution it
 * loads the customer, finds the product whose PolicyNumber matches, asks the policy journey
 * behavior for a details Uri and opens it inside the app. A missing customer, no matching product
 * or a null Uri ends the command without navigation.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.Behaviors.Web;

namespace SolsaVia.Core.Commands
{
    public class WebNavigationCommandCreator : IWebNavigationCommandCreator
    {
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebNavigator _webNavigator;

        public WebNavigationCommandCreator(IPolicyWebJourneyBehavior policyWebJourneyBehavior, IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator)
        {
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreatePolicyDeepLinkCommand(string policyNumber)
        {
            // The policy number is captured now, but the customer lookup runs again on each
            // execution of the command.
            return new NonMvvmCrossAsyncCommand(() => PerformDeepLinkNavigation(policyNumber));
        }

        private async Task PerformDeepLinkNavigation(string policyNumber)
        {
            Customer customer = await _customerRepository.Get<Customer>();
            // TrySingle with the policy-number predicate decides whether a product is found; the
            // null check comes first, so Products is never read from a null customer.
            if (customer != null && customer.Products.TrySingle(out Product foundProduct, p => p.PolicyNumber == policyNumber))
            {
                Uri policyDetailsJourneyUri = await _policyWebJourneyBehavior.GenerateViewPolicyDetailsJourney(foundProduct);
                if (policyDetailsJourneyUri != null)
                {
                    _webNavigator.OpenUrlInternally(policyDetailsJourneyUri.AbsoluteUri);
                }
            }
        }
    }
}
