/*
 * Holds the submit step's commands: two parameterless information links, net and tax relief, plus
 * next and need-help, which take a string.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppSubmitOperationModel
    {
        public IAsyncCommand NetInfoCommand { get; set; }

        public IAsyncCommand TaxReliefInfoCommand { get; set; }

        public IAsyncCommand<string> NextCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }
    }
}
