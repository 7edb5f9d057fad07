/*
 * Turns a message action into a command that opens an unauthenticated web journey in the in-app
 * browser. When run, it reports the tag and asks the analytics tracker to add visitor information
 * to the action URI. It then has the deep-link behaviour turn that URL into a journey URI, and
 * opens the result if one is returned.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using SolsaVia.Core.StringResources.Analytics;

using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Navigation;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class MessageActionWebUnauthenticatedCommandCreator : IMessageActionCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public MessageActionWebUnauthenticatedCommandCreator(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateCommand(MessageAction messageAction)
            => new NonMvvmCrossAsyncCommand(() => PerformUnauthenticatedWebJourneyForMessage(messageAction.ActionUri, messageAction.Tag));

        private async Task PerformUnauthenticatedWebJourneyForMessage(string uri, string tag)
        {
            ReportTagForAction(tag);
            // Visitor information is added before the journey is built, so the deep-link behaviour
            // works on the enriched URL rather than the raw one.
            string urlWithVisitor = await _analyticsTracker.GetUrlWithVisitorInfo(uri);
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(urlWithVisitor);
            // A null journey URI leaves the user where they are, with no page opened.
            if (journeyUri != null)
            {
                // Opens inside the app, whereas the motor claims glass journey opens the same kind
                // of URI externally.
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        private void ReportTagForAction(string messageActionTag)
        {
            if (messageActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(string.Format(CommunicationCenterTags.MessageCenterPrefixActionTagFormat, messageActionTag));
            }
        }
    }
}
