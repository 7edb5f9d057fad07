/*
 * Creates the command that starts a proposition's onward journey when its card is tapped.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData.Propositions
{
    public interface IPropositionDisplayDataCommandCreator
    {
        IAsyncCommand CreatePropositionOnwardJourneyCommand();
    }
}
