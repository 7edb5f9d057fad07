/*
 * Shows the future-of-your-pension screen and launches an authenticated forecaster web journey for
 * the current policy. Sections come from an operation resolved by key and receive a command bound
 * to FutureOfYourPensionAction. On a tap, the action reports analytics and loads the customer. It
 * then finds the product for the PolicyNumber that the base class read from navigation and formats
 * the forecaster path with that product's secure policy number. The returned URI is opened
 * internally only when the journey is authenticated.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class FutureOfYourPensionViewModel : BasePensionDetailViewModel
    {
        private readonly ILazyResolver<IElementSectionViewModelOperation<IAsyncCommand<string>>> _resolver;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public FutureOfYourPensionViewModel(ILazyResolver<IElementSectionViewModelOperation<IAsyncCommand<string>>> elementSectionsResolver,
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, 
            IAnalyticsTracker analyticsTracker,
            IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator)
        {
            _resolver = elementSectionsResolver;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
        }

        public override string Title => PensionStrings.FutureOfYourPensionTitle;

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(PensionTags.TheFutureOfYourPensionPageTag);
        }

        /// <summary>
        /// Called by the base class once its background initialization finishes, so PolicyNumber is
        /// already set when this command can run.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements() =>
            _resolver.Resolve("FutureOfYourPensionOperation")
                .CreateElementSections(new NonMvvmCrossAsyncCommand<string>(FutureOfYourPensionAction));

        /// <summary>
        /// The command's string argument is not used.
        /// </summary>
        private async Task FutureOfYourPensionAction(string arg)
        {
            _analyticsTracker.ReportUserAction(PensionTags.TheFutureOfYourPensionLaunchForecasterTappedActionTag);
            var customer = await _customerRepository.Get<Customer>();
            // The product is dereferenced without a null check, so the customer must hold a
            // product for this policy number.
            var securePolicyNumber = customer.GetProduct(PolicyNumber).SecurePolicyNumber;
            // The secure policy number is the only argument substituted into the path format.
            var relativePath = string.Format(PensionPaths.LaunchForecasterPathFormat, securePolicyNumber);
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(relativePath);

            // Any other status, or an authenticated journey without a URI, leaves the user on this
            // screen with no message.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Authenticated && webJourney.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }
    }
}
