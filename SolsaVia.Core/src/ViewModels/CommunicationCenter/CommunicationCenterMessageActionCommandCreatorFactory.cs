/*
 * Resolves the command creator for a message action by looking up a registration name for its
 * action type and asking the shared app container for the instance registered under that name.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models.Customer.Messages;
using Bellalin.Mobile.ViewModels.DisplayData.Messages;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    public class CommunicationCenterMessageActionCommandCreatorFactory:ICommunicationCenterMessageActionCommandCreatorFactory
    {
        /// <summary>
        /// Each name here must match a named IMessageActionCommandCreator registration in the
        /// container; an action type missing from this map yields no creator.
        /// </summary>
        private readonly IDictionary<MessageActionType,string> _messageActionTypeToCommandCreatorNames = new Dictionary<MessageActionType, string>
        {
            {MessageActionType.WebDataExchange, "MessageActionWebDataExchangeCommandCreator"},
            {MessageActionType.AppJourney, "MessageActionAppJourneyCommandCreator"},
            {MessageActionType.WebAuthenticated, "MessageActionWebAuthenticatedCommandCreator"},
            {MessageActionType.WebUnauthenticated, "MessageActionWebUnauthenticatedCommandCreator"},
            {MessageActionType.AppPhoneDialer, "MessageActionAppPhoneDialerCommandCreator"}
        };

        public IMessageActionCommandCreator GetMessageActionCommandCreator(MessageActionType messageActionType)
        {
            IMessageActionCommandCreator commandCreator = null;

            // Unmapped action types skip the container lookup and return null, so callers must
            // handle a null creator.
            if (_messageActionTypeToCommandCreatorNames.TryGetValue(messageActionType, out var commandCreatorName))
            {
                commandCreator = AppContainerProxy.Instance.GetInstance<IMessageActionCommandCreator>(commandCreatorName);
            }

            return commandCreator;
        }
    }
}
