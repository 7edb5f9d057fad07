/*
 * Builds commands that open paperless-preference pages in the authenticated web portal. Both
 * public factories share PerformWebJourney and differ only in the fixed relative path they pass;
 * the journey result decides whether anything opens.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;


namespace SolsaVia.Core.Commands
{
    public class PaperlessPreferencesCommandCreator : IPaperlessPreferencesCommandCreator
    {
        /// <summary>
        /// These are relative portal paths handed to the authenticated journey; they are not joined
        /// to a base URL in this class.
        /// </summary>
        private const string PaperlessPreferencePath = "MyPortfolio/Profile/EditPaperlessDocumentPreferences";
        private const string BellalinOnlineChangePreferencesPath = "MyPortfolio/Bamboo/Transfer/ADDRESS";

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public PaperlessPreferencesCommandCreator(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IAnalyticsTracker analyticsTracker,
            IWebNavigator webNavigator)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateChangePreferencesOnlineCommand(string tag) =>
            new NonMvvmCrossAsyncCommand(() => PerformWebJourney(tag, PaperlessPreferencePath));

        public IAsyncCommand CreateBellalinOnlineChangePreferencesCommand(string tag) =>
            new NonMvvmCrossAsyncCommand(() => PerformWebJourney(tag, BellalinOnlineChangePreferencesPath));

        private async Task PerformWebJourney(string tag, string path)
        {
            var webJourneyResult = await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
            // Analytics is reported only after a Digital status, unlike the documents commands, so
            // taps that open nothing are not counted; any other status leaves the user on the
            // current screen.
            if (webJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Digital)
            {
                _analyticsTracker.ReportUserAction(tag);
                _webNavigator.OpenUrlInternally(webJourneyResult.Uri.AbsoluteUri);
            }
        }
    }
}
