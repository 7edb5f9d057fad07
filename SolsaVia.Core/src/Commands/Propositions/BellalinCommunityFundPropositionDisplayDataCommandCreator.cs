/*
 * Creates the onward-journey command for the Bellalin Community Fund proposition card. When run,
 * the command reports the card tap, builds an absolute URL from the configured Bellalin base URL
 * and a fixed path, asks the deep-link behavior for an unauthenticated web journey to that
 * address, and opens the result inside the app only if a Uri is returned.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands.Propositions
{
    public class BellalinCommunityFundPropositionDisplayDataCommandCreator: IPropositionDisplayDataCommandCreator
    {
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;
        private readonly IWebNavigator _webNavigator;

        public BellalinCommunityFundPropositionDisplayDataCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            AppConfiguration appConfig,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            return new NonMvvmCrossAsyncCommand(PerformOnwardJourney);
        }

        private async Task PerformOnwardJourney()
        {
            // The tap is reported before any URL work, so it is counted even when no journey Uri
            // comes back.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.BellalinCommunityFundCardTapped);
            Uri uri = new UrlBuilder().WithPath(BellalinCommunityFundPaths.BellalinCommunityFundPath).Build(_appConfig.BellalinBaseUrl);
            Uri journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(uri.AbsoluteUri);
            // A null journey Uri means nothing is opened and no error is raised.
            if(journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
