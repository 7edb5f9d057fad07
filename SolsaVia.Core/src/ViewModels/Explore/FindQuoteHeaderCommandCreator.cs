using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.Explore
{
    /// <summary>
    /// The find-a-quote header command creator under the name CommandModule registers; the command
    /// itself (an anonymous retrieve-quote web journey) is built by
    /// SolsaVia.Core.Commands.FindQuoteHeaderCommandCreator.
    /// </summary>
    public class FindQuoteHeaderCommandCreator : Commands.FindQuoteHeaderCommandCreator
    {
        public FindQuoteHeaderCommandCreator(IAnalyticsTracker analyticsTracker,
                                             AppConfiguration appConfig,
                                             IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
                                             IWebNavigator webNavigator)
            : base(analyticsTracker, appConfig, webDeepLinkJourneyBehavior, webNavigator)
        {
        }
    }
}
