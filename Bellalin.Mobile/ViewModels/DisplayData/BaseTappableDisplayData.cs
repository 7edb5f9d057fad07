using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// An item that runs DisplayDataTappedCommand when tapped as a whole; null means not tappable.
    /// </summary>
    public abstract class BaseTappableDisplayData : BaseDisplayData
    {
        private IAsyncCommand _displayDataTappedCommand;

        public IAsyncCommand DisplayDataTappedCommand
        {
            get => _displayDataTappedCommand;
            set => SetProperty(ref _displayDataTappedCommand, value);
        }
    }
}
