/*
 * Payment complete screen; SetUp takes the command behind its Done button.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentCompleteUnisureChildViewModel
    {
        void SetUp(IAsyncCommand<string> closeCommand);
    }
}
