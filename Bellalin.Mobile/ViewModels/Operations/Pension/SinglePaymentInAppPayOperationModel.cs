/*
 * Holds the pay step's two commands, done and need help, and each takes a string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppPayOperationModel
    {
        public IAsyncCommand<string> DoneCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }
    }
}
