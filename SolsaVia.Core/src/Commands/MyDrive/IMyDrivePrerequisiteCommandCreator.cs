/*
 * Declares MyDrive prerequisite command factories. Getting the next prerequisite's command is
 * asynchronous and returns a Task that yields a string-parameter command.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.MyDrive;

namespace SolsaVia.Core.Commands.MyDrive
{
    public interface IMyDrivePrerequisiteCommandCreator
    {
        IAsyncCommand<string> GetPrerequisiteNavigationCommand(MyDrivePrerequisite prerequisite);

        Task<IAsyncCommand<string>> GetNextPrerequisiteNavigationCommand(MyDrivePrerequisite currentPrerequisite);
    }
}
