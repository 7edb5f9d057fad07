/*
 * Turns a message action into a command that opens a quote web journey carrying a data-exchange
 * payload. The quote behaviour builds a URI from the action URI together with the schema version,
 * schema name and payload. The command reports the tag and opens that URI in the in-app browser
 * when one is produced.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Quote;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class MessageActionWebDataExchangeCommandCreator : IMessageActionCommandCreator
    {
        private readonly IQuoteWebJourneyBehavior _quoteWebJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        public MessageActionWebDataExchangeCommandCreator(IQuoteWebJourneyBehavior quoteWebJourneyBehavior, IAnalyticsTracker analyticsTracker, IWebNavigator webNavigator)
        {
            _webNavigator = webNavigator;
            _quoteWebJourneyBehavior = quoteWebJourneyBehavior;
            _analyticsTracker = analyticsTracker;
        }

        public IAsyncCommand CreateCommand(MessageAction messageAction)
            => new NonMvvmCrossAsyncCommand(() => PerformDataExchangeWebJourneyForMethod(messageAction));

        private async Task PerformDataExchangeWebJourneyForMethod(MessageAction messageAction)
        {
            var quoteJourneyWithPayloadUri = await _quoteWebJourneyBehavior.GenerateQuoteJourneyWithPayloadUri(messageAction.ActionUri, messageAction.DexSchemaVersion, messageAction.DexSchemaName, messageAction.DexPayload);
            // Unlike the other creators, the tag is reported only after the URI has been
            // generated. An exception from generation therefore skips analytics.
            ReportTagForAction(messageAction.Tag);
            // A null URI from the quote behaviour ends the command without navigation. The tag has
            // already been reported.
            if (quoteJourneyWithPayloadUri != null)
            {
                _webNavigator.OpenUrlInternally(quoteJourneyWithPayloadUri.AbsoluteUri);
            }
        }

        private void ReportTagForAction(string messageActionTag)
        {
            if (messageActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(
                    string.Format(CommunicationCenterTags.MessageCenterPrefixActionTagFormat, messageActionTag));
            }
        }
    }
}
