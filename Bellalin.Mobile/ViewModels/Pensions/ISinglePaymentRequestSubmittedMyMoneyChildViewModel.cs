/*
 * MyMoney bank transfer request screen; SetUp takes the Done button's command.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentRequestSubmittedMyMoneyChildViewModel
    {
        void SetUp(IAsyncCommand<string> doneCommand);
    }
}
