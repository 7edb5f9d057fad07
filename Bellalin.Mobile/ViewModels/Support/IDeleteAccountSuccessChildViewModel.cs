using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Support
{
    public interface IDeleteAccountSuccessChildViewModel
    {
        // Leaves the journey (the screen's close button).
        IAsyncCommand ExitCommand { get; }

        void SetUp(IAsyncCommand doneCommand, IAsyncCommand closeCommand);
    }
}
