/*
 * Supplies the commands used by a mapped message: one for tapping it, given its id and tag, and
 * one for each of its actions.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    public interface ICommunicationCenterMessageDisplayDataCommandCreator
    {
        IAsyncCommand CreateMessageTappedCommand(string messageId, string tag);

        IAsyncCommand CreateMessageActionCommand(MessageAction messageAction);
    }
}
