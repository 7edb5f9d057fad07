using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Support
{
    public interface IDeleteAccountSuccessChildViewModel
    {
        void SetUp(IAsyncCommand doneCommand, IAsyncCommand closeCommand);
    }
}
