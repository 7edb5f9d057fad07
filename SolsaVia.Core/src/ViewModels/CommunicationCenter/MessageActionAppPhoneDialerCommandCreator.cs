/*
 * Turns a message action into a command that reports the action's analytics tag and then asks the
 * confirmation dialer to call the number held in the action's URI field.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class MessageActionAppPhoneDialerCommandCreator : IMessageActionCommandCreator
    {
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IAnalyticsTracker _analyticsTracker;

        public MessageActionAppPhoneDialerCommandCreator(IConfirmationDialer confirmationDialer, IAnalyticsTracker analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
            _analyticsTracker = analyticsTracker;
        }

        public IAsyncCommand CreateCommand(MessageAction messageAction)
            => new NonMvvmCrossAsyncCommand(() => PerformCallForMessage(messageAction));

        private Task PerformCallForMessage(MessageAction messageAction)
        {
            ReportTagForAction(messageAction.Tag);
            // ActionUri is used unchanged as the phone number, with no parsing or checking here.
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = messageAction.ActionUri });
            return Task.CompletedTask;
        }

        private void ReportTagForAction(string messageActionTag)
        {
            // An empty or null tag only skips analytics. The call is still offered.
            if (messageActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(string.Format(CommunicationCenterTags.MessageCenterPrefixActionTagFormat, messageActionTag));
            }
        }
    }
}
