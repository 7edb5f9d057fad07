/*
 * Provides the retrieve-quote command for the product catalogue header. When run, it reports the
 * tap, builds the retrieve-quote URL from the configured base URL and a fixed path, asks the
 * deep-link behavior for an unauthenticated journey, and opens the result in-app when one comes
 * back.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;
using SolsaVia.Core.ViewModels.Explore;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Commands
{
	public class FindQuoteHeaderCommandCreator : IFindQuoteHeaderCommandCreator
	{
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public FindQuoteHeaderCommandCreator(IAnalyticsTracker analyticsTracker,
                                AppConfiguration appConfig,
                               IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
                               IWebNavigator webNavigator)
		{
		    _analyticsTracker = analyticsTracker;
		    _appConfig = appConfig;
		    _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
		    _webNavigator = webNavigator;
        }

		/// <summary>
		/// The method group is passed directly, so each execution runs PerformWebNavigation afresh
		/// and rebuilds the URL from the configuration at that moment.
		/// </summary>
		public IAsyncCommand CreateCommand() => new NonMvvmCrossAsyncCommand(PerformWebNavigation);

        private async Task PerformWebNavigation()
        {
            _analyticsTracker.ReportUserAction(StringResources.Analytics.ProductCatalogTags.RetrieveQuoteTapped);

            var url = UriConcatenator.CreateUri(_appConfig.BellalinBaseUrl, QuotePaths.ProductCatalogueRetrieveQuotePath).AbsoluteUri;
            var uri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            // A null journey Uri skips navigation; the tap has already been reported by this
            // point.
            if (uri != null)
            {
                _webNavigator.OpenUrlInternally(uri.AbsoluteUri);
            }
        }
    }
}
