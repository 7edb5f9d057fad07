/*
 * Builds the commands behind communication-centre message items. A tap on the message itself
 * becomes a command that reports a "-tapped" analytics tag and navigates to the message detail
 * view, passing the message id as navigation data. A message's action button is delegated to
 * whichever action command creator the factory returns for the action's type. When no creator
 * exists for a type, the result is null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;
using Bellalin.Mobile.ViewModels.Navigation;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class CommunicationCenterMessageDisplayDataCommandCreator : ICommunicationCenterMessageDisplayDataCommandCreator
    {
        /// <summary>
        /// Appended to the message's own tag, so a tag "offer" is reported through the prefix
        /// format as "offer-tapped".
        /// </summary>
        private const string TagTapped = "-tapped";

        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimpleNavigator _simpleNavigator;
        private readonly ICommunicationCenterMessageActionCommandCreatorFactory _communicationCenterMessageActionCommandCreatorFactory;

        public CommunicationCenterMessageDisplayDataCommandCreator(IAnalyticsTracker analyticsTracker,
            ICommunicationCenterMessageActionCommandCreatorFactory communicationCenterMessageActionCommandCreatorFactory,
            ISimpleNavigator simpleNavigator)
        {
            _analyticsTracker = analyticsTracker;
            _communicationCenterMessageActionCommandCreatorFactory = communicationCenterMessageActionCommandCreatorFactory;
            _simpleNavigator = simpleNavigator;
        }

        public IAsyncCommand CreateMessageTappedCommand(string messageId, string tag)
        {
            // The id is wrapped in MessageNavigationData so it can be turned into the string
            // dictionary the navigator expects.
            var messageNavigationData = new MessageNavigationData { MessageId = messageId };

            return CreateNavigationCommand(messageNavigationData.EncodeIntoDictionary(), tag);
        }

        /// <summary>
        /// May return null when the factory has no creator for the action type. Callers must handle
        /// a missing command.
        /// </summary>
        public IAsyncCommand CreateMessageActionCommand(MessageAction messageAction)
        {
            IAsyncCommand messageActionCommand = null;

            IMessageActionCommandCreator messageActionCommandCreator =
                _communicationCenterMessageActionCommandCreatorFactory.GetMessageActionCommandCreator(
                    messageAction.ActionType);

            // The null check keeps an unknown action type from throwing here. It yields no command
            // instead.
            if (messageActionCommandCreator != null)
            {
                messageActionCommand = messageActionCommandCreator.CreateCommand(messageAction);
            }

            return messageActionCommand;
        }

        /// <summary>
        /// The dictionary is captured by the closure, so the same data is passed on every execution
        /// of the returned command.
        /// </summary>
        private IAsyncCommand CreateNavigationCommand(IDictionary<string, string> navigationData, string tag)
        {
            var executeTask = new Func<Task>(() =>
            {
                ReportTagForAction(tag);
                _simpleNavigator.NavigateTo<CommunicationCenterMessageDetailViewModel>(navigationData);
                return Task.CompletedTask;
            });

            return new NonMvvmCrossAsyncCommand(executeTask);
        }

        private void ReportTagForAction(string messageActionTag)
        {
            // A null or empty tag skips reporting, but navigation in CreateNavigationCommand still
            // happens.
            if (messageActionTag.IsNotNullOrEmpty())
            {
                _analyticsTracker.ReportUserAction(
                    string.Format(CommunicationCenterTags.MessageCenterPrefixActionTagFormat, messageActionTag + TagTapped));
            }
        }
    }
}
