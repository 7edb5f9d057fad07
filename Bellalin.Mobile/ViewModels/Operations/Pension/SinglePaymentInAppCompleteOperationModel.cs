/*
 * Holds the completed single-payment step's commands: payment details, and done, which takes a
 * string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppCompleteOperationModel
    {
        public IAsyncCommand PaymentDetailsCommand { get; set; }

        public IAsyncCommand<string> DoneCommand { get; set; }
    }
}
