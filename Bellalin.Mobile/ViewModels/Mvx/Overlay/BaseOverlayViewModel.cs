using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Mvx.Overlay
{
    /// <summary>
    /// A screen shown as an overlay (SimpleNavigator.NavigateToOverlay) with a primary and a cancel
    /// button. The view binds PrimaryCommand and CancelCommand: each closes the overlay, then runs the
    /// subclass's action.
    /// </summary>
    public abstract class BaseOverlayViewModel : BaseViewModel
    {
        private IAsyncCommand _primaryCommand;
        private IAsyncCommand _cancelCommand;

        public abstract IAsyncCommand PrimaryAction { get; }

        public abstract IAsyncCommand CancelAction { get; }

        public IAsyncCommand PrimaryCommand => _primaryCommand ?? (_primaryCommand = new NonMvvmCrossAsyncCommand(() => CloseThenRun(PrimaryAction)));

        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new NonMvvmCrossAsyncCommand(() => CloseThenRun(CancelAction)));

        private async Task CloseThenRun(IAsyncCommand action)
        {
            await SimpleNavigator.Pop();

            if (action != null)
            {
                await action.ExecuteAsync();
            }
        }
    }
}
