/*
 * Creates the onward-journey command for the It Takes Bellalin proposition card. On execution it
 * reports the tap, joins a fixed path onto the configured Bellalin base URL, asks for an
 * unauthenticated web journey to the resulting absolute URL and opens that journey in the app only
 * when a Uri comes back.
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
    public class ItTakesBellalinPropositionDisplayDataCommandCreator : IPropositionDisplayDataCommandCreator
    {
        /// <summary>
        /// Path handed to UrlBuilder.WithPath; the host part comes from
        /// AppConfiguration.BellalinBaseUrl at run time.
        /// </summary>
        private const string ItTakesBellalinUrl = "bellalin-edit/campaigns/it-takes-bellalin/";

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly AppConfiguration _appConfig;

        public ItTakesBellalinPropositionDisplayDataCommandCreator(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator, AppConfiguration appConfig)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
            _appConfig = appConfig;
        }

        public IAsyncCommand CreatePropositionOnwardJourneyCommand()
        {
            return new NonMvvmCrossAsyncCommand(PerformOnwardJourney);
        }

        private async Task PerformOnwardJourney()
        {
            // Reported before the URL is built, so a tap is counted even if no journey Uri is
            // returned.
            _analyticsTracker.ReportUserAction(StringResources.Analytics.PropositionTags.ItTakesBellalinCardTapped);
            Uri uri = new UrlBuilder().WithPath(ItTakesBellalinUrl).Build(_appConfig.BellalinBaseUrl);
            Uri journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(uri.AbsoluteUri);
            if(journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }
    }
}
