/*
 * Turns a message action into a command that opens an authenticated web journey inside the app.
 * When run, it reports the tag, asks the deep-link behaviour for an authenticated journey built
 * from the action URI, and opens the resulting address with the internal web navigator. This
 * happens only when the behaviour reports success.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class MessageActionWebAuthenticatedCommandCreator : IMessageActionCommandCreator
    {
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IWebNavigator _webNavigator;

        public MessageActionWebAuthenticatedCommandCreator(IAnalyticsTracker analyticsTracker, IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IWebNavigator webNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _webNavigator = webNavigator;
        }

        public IAsyncCommand CreateCommand(MessageAction messageAction)
            => new NonMvvmCrossAsyncCommand(() => PerformAuthenticatedWebJourneyForMessage(messageAction));

        private async Task PerformAuthenticatedWebJourneyForMessage(MessageAction messageAction)
        {
            // The tag is sent before the journey request, so it is reported even when
            // authentication later fails.
            ReportTagForAction(messageAction.Tag);

            WebDeepLinkJourneyResult webDeepLinkJourneyResult =
                await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(messageAction.ActionUri);
            // Any status other than Success ends the command without opening anything or showing
            // an error from this code.
            if (webDeepLinkJourneyResult.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.Success)
            {
                // The URI is read only on success, so a failed result is never dereferenced here.
                _webNavigator.OpenUrlInternally(webDeepLinkJourneyResult.Uri.AbsoluteUri);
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
