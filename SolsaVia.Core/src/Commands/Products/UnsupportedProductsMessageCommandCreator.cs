/*
 * Builds the command behind the message about policies not in the app. It reports the tap,
 * requests an authenticated journey for the fixed PoliciesNotOnSolsaViaPath and opens it with
 * OpenUrlInternally on success.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources;
using System;
using System.Threading.Tasks;

namespace SolsaVia.Core.Commands.Products
{
    public class UnsupportedProductsMessageCommandCreator : IUnsupportedProductsMessageCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public UnsupportedProductsMessageCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        /// <summary>
        /// Each call creates a new command that wraps MessageCommand.
        /// </summary>
        public IAsyncCommand CreateMessageCommand() => new NonMvvmCrossAsyncCommand(MessageCommand);

        private async Task MessageCommand()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.DashboardTags.PoliciesNotInAppTappedTag);

            // The path is a constant, so every run requests the same journey.
            var webJourney = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(PortalDeepLinkPaths.PoliciesNotOnSolsaViaPath);

            // Only the status is checked, and a failed journey ends the command with no message to
            // the user.
            if (webJourney.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                _webNavigator.OpenUrlInternally(webJourney.Uri.AbsoluteUri);
            }
        }
    }
}
