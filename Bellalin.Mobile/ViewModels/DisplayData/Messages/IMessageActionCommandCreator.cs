/*
 * Turns one message action into an async command a message item can run.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.ViewModels.DisplayData.Messages
{
    public interface IMessageActionCommandCreator
    {
        IAsyncCommand CreateCommand(MessageAction messageAction);
    }
}
