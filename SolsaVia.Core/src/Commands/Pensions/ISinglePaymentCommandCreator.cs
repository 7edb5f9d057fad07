/*
 * Declares the command factories for the single payment flow, most of which take an analytics tag.
 * Exit and needs-help return string-parameter commands. Tax relief also takes a learn-more tag,
 * and the modal exit without confirmation takes no arguments.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands.Pensions
{
    public interface ISinglePaymentCommandCreator
    {
        IAsyncCommand<string> CreateExitCommand(string analyticsTag);
        IAsyncCommand CreateExitWithConfirmationCommand(string analyticsTag);
        IAsyncCommand CreateModalExitWithConfirmationCommand(string analyticsTag);
        IAsyncCommand CreateCallUsCommand(string analyticsTag);
        IAsyncCommand CreateTaxReliefCommand(string analyticsTag, string learnMoreAnalyticsTag);
        IAsyncCommand<string> CreateNeedsHelpCommand(string policyNumber, string securePolicyNumber, string analyticsTag);
        IAsyncCommand CreateEditFundAllocationCommand(string analyticsTag);
        IAsyncCommand CreateModalExitCommand();
    }
}
