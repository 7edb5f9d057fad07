/*
 * Holds the only command of the single-payment entry step, your-pension-and-retirement.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppOperationModel
    {
        public IAsyncCommand YourPensionAndRetirementCommand { get; set; }
    }
}
