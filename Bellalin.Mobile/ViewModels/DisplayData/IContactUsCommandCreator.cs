/*
 * Creates the contact us command for a card, keyed by one identifier string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IContactUsCommandCreator
    {
        IAsyncCommand CreateContactUsCommand(string identifier);
    }
}
