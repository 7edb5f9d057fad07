/*
 * Creates an IAsyncCommand for the find-quote header.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.ViewModels.Explore
{
    public interface IFindQuoteHeaderCommandCreator
    {
        IAsyncCommand CreateCommand();
    }
}
