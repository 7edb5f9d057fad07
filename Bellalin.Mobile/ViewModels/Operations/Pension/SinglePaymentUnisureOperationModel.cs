/*
 * Holds two parameterless commands: one for payment types not accepted, and one that confirms that
 * alert.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentUnisureOperationModel
    {
        public IAsyncCommand PaymentTypesNotAcceptedCommand { get; set; }

        public IAsyncCommand PaymentTypesNotAcceptedAlertConfirmationCommand { get; set; }
    }
}
