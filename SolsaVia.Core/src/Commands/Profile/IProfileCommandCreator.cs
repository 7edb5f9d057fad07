/*
 * Declares parameterless profile command factories: change details, edit paperless preferences,
 * and edit the address either via the web or not.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands.Profile
{
    public interface IProfileCommandCreator
    {
        IAsyncCommand CreateChangeDetailsCommand();
        IAsyncCommand CreateEditPaperlessPreferencesCommand();
        IAsyncCommand CreateEditAddressViaWebCommand();
        IAsyncCommand CreateEditAddressCommand();
    }
}
