/*
 * Declares retirement age change commands keyed by policy number. Need-help also takes the secure
 * number, and need-help and continue both take a string parameter.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands.Pensions
{
    public interface IChangeRetirementAgeCommandCreator
    {
        IAsyncCommand CreateExitCommand(string policyNumber);
        IAsyncCommand CreateCloseCommand(string policyNumber);
        IAsyncCommand<string> CreateNeedHelpCommand(string policyNumber, string securePolicyNumber);
        IAsyncCommand<string> CreateContinueCommand(string policyNumber);
    }
}
