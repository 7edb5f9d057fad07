/*
 * Holds the identity-check step's commands: calling, fraud-check information, and a next command
 * that takes a string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppIdentityCheckOperationModel
    {
        public IAsyncCommand CallUsCommand { get; set; }

        public IAsyncCommand FraudCheckInfoCommand { get; set; }

        public IAsyncCommand<string> NextCommand { get; set; }
    }
}
