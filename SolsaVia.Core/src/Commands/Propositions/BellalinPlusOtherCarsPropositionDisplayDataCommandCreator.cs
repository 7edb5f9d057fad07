/*
 * Creates the onward-journey command for the Bellalin Plus other-cars proposition card. On
 * execution it reports the tap, loads the customer, picks the top-tier Bellalin Plus motor policy
 * among the customer's motor products, formats a portal deep-link path with that policy's secure
 * number and requests an authenticated web journey. The page opens in the app only when the
 * journey comes back fully authenticated; having no matching policy, or any other status, ends the
 * command without navigation.
 */
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Authentication;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands.Propositions
{
    public class BellalinPlusOtherCarsPropositionDisplayDataCommandCreator: IPropositionDisplayDataCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> _customerRepository;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public BellalinPlusOtherCarsPropositionDisplayDataCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBasicRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            return new NonMvvmCrossAsyncCommand(PerformOnwardJourney);
        }

        private async Task PerformOnwardJourney()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.BellalinPlusOtherCarsCardTapped);
            var customer = await _customerRepository.Get<Bellalin.Mobile.Models.Customer.Customer>();
            // OfType keeps only MotorProduct entries, so other product kinds never reach the
            // policy selection.
            var motorProducts = customer.Products.OfType<Bellalin.Mobile.Models.Products.MotorProduct>();
            Bellalin.Mobile.Models.Products.MotorProduct topTierBellalinPlusMotorPolicy;
            // The selection rule lives in TryGetTopTierBellalinPlusMotorPolicy; when it returns
            // false, no journey is requested at all.
            if (motorProducts.TryGetTopTierBellalinPlusMotorPolicy(out topTierBellalinPlusMotorPolicy))
            {
                // The secure policy number, not the plain policy number, is inserted into the
                // template from PortalDeepLinkPaths.
                string redirectPath = string.Format(PortalDeepLinkPaths.BellalinPlusActivateDriveOtherCarPath, topTierBellalinPlusMotorPolicy.SecurePolicyNumber);
                var journeyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(redirectPath);
                // Any other status skips navigation, so journeyResult.Uri is read only for a fully
                // authenticated result.
                if (journeyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.FullyAuthenticated)
                {
                    _webNavigator.OpenUrlInternally(journeyResult.Uri.AbsoluteUri);
                }
            }
           
        }
    }
}
