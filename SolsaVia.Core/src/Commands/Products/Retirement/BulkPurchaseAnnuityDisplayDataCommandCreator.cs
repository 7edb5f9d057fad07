/*
 * Bulk purchase annuity card commands; only call and web management do anything, and the rest
 * return null. Web management reports a view-details tap and builds a portal path from the routing
 * policy identifier. It then requests an authenticated journey for that path and opens the result
 * when the journey succeeds.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Products.Retirement
{
    public class BulkPurchaseAnnuityDisplayDataCommandCreator : IDisplayDataCommandCreator
    {
        private readonly ICallCommandCreator _callCommandCreator;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public BulkPurchaseAnnuityDisplayDataCommandCreator(ICallCommandCreator callCommandCreator, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
        IAnalyticsTracker analyticsTracker,
        IWebNavigator webNavigator)
        {
            _callCommandCreator = callCommandCreator;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateViewDetailsCommand(Product product, string analyticsTag = null) => null;

        public IAsyncCommand CreateViewDetailsCommand(GroupAccount groupAccount, string analyticsTag = null) => null;

        public IAsyncCommand CreateContactUsCommand(string identifier) => null;

        public IAsyncCommand CreateRenewCommand(string identifier) => null;

        public IAsyncCommand CreateViewRenewCommand(string identifier = null) => null;

        /// <summary>
        /// Phone number and identifier are forwarded unchanged to the shared call creator.
        /// </summary>
        public IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string identifier) =>
            _callCommandCreator.CreateCallCommand(phoneNumber, identifier);

        /// <summary>
        /// The identifier is captured in the lambda, and the path is only built when the command
        /// executes.
        /// </summary>
        public IAsyncCommand CreateWebManagementCommand(string identifier) =>
            new NonMvvmCrossAsyncCommand(() =>
                GenerateBulkPurchaseDetailsJourney(identifier));

        private async Task GenerateBulkPurchaseDetailsJourney(string routingPolicyIdentifier)
        {
            // The tap is reported before the journey request, so it is recorded even when
            // authentication fails.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.DisplayDataTags.BulkPurchaseAnnuityViewDetailsActionTag);

            // The routing policy identifier is substituted into the bulk purchase details path
            // format from PortalDeepLinkPaths.
            string formattedPath = string.Format(PortalDeepLinkPaths.BulkPurchaseAnnuityDetailsPathFormat, routingPolicyIdentifier);
            var webDeepLinkJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(formattedPath);

            // Success alone is not enough: a null Uri also stops navigation, and neither failure
            // shows an error.
            if (webDeepLinkJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success && webDeepLinkJourneyResult.Uri != null)
            {
                _webNavigator.OpenUrlInternally(webDeepLinkJourneyResult.Uri.AbsoluteUri);
            }
        }
    }
}
