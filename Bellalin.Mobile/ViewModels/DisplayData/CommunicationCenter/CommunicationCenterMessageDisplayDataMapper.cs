using System;
using System.Globalization;
using System.Linq;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    /// <summary>
    /// One message as the inbox, its detail page and the dashboard show it: title, body, the date
    /// it arrived, its read state, a tap that opens its detail page and one button per action whose
    /// type the app can run.
    /// </summary>
    public class CommunicationCenterMessageDisplayDataMapper : ICommunicationCenterMessageDisplayDataMapper
    {
        private const string ReceivedDateFormat = "d MMM yyyy";

        private readonly ICommunicationCenterMessageDisplayDataCommandCreator _commandCreator;

        public CommunicationCenterMessageDisplayDataMapper(ICommunicationCenterMessageDisplayDataCommandCreator commandCreator)
        {
            _commandCreator = commandCreator;
        }

        public CommunicationCenterMessageDisplayData GetDisplayData(Message message)
        {
            if (message == null)
            {
                return null;
            }

            return new CommunicationCenterMessageDisplayData
            {
                Tag = message.Id,
                Header = message.Title,
                Body = message.Body,
                Status = message.Created.ToString(ReceivedDateFormat, CultureInfo.InvariantCulture),
                IsRead = message.IsRead,
                DisplayDataTappedCommand = _commandCreator.CreateMessageTappedCommand(message.Id, message.Tag),
                CallToActions = (message.Actions ?? Enumerable.Empty<MessageAction>())
                    .Where(action => action != null)
                    .Select(action => Tuple.Create(action.Label, _commandCreator.CreateMessageActionCommand(action)))
                    .Where(action => action.Item2 != null)
                    .ToList()
            };
        }
    }
}
