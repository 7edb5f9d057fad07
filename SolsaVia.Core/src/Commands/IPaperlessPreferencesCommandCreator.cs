/*
 * Declares two factories that return an IAsyncCommand for changing paperless preferences online,
 * each taking a tag string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands
{
    public interface IPaperlessPreferencesCommandCreator
    {
        IAsyncCommand CreateChangePreferencesOnlineCommand(string tag);

        IAsyncCommand CreateBellalinOnlineChangePreferencesCommand(string tag);
    }
}
