/*
 * Success screen of the beneficiaries journey; SetUp supplies its done and close commands.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IBeneficiariesSuccessChildViewModel
    {
        IAsyncCommand CloseCommand { get; }

        void SetUp(IAsyncCommand<string> doneCommand, IAsyncCommand closeCommand);
    }
}
