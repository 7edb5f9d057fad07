/*
 * Declares MyDrive navigation commands: a string-parameter start command, a score explanation
 * command, and a command for each journey id.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands.MyDrive
{
    public interface IMyDriveNavigationCommandCreator
    {
        IAsyncCommand<string> GetMyDriveJourneyStartCommand();

        IAsyncCommand GetScoreCalculationExplanationCommand();

        IAsyncCommand GetJourneyDetailCommand(string id);
    }
}
