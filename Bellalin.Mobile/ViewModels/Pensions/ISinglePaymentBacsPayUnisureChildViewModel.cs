/*
 * Bank transfer pay screen: SetUp takes the done command and an optional need-help command.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentBacsPayUnisureChildViewModel
    {
        void SetUp(IAsyncCommand<string> doneCommand, IAsyncCommand<string> needHelpCommand);
    }
}
