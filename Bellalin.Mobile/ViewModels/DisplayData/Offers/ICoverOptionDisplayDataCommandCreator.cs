/*
 * Declares how cover-option display data gets a command, taking a string argument, for one buffer
 * user action; the cover option's title may be left null.
 */
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.DisplayData.Offers.Buffer;

namespace Bellalin.Mobile.ViewModels.DisplayData.Offers
{
    public interface ICoverOptionDisplayDataCommandCreator
    {
        IAsyncCommand<string> GetUserActionCommand(BufferUserAction userAction, string coverOptionTitle = null);
    }
}
