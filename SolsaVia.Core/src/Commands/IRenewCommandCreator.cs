/*
 * Declares renew command factories. The two CreateRenewCommand overloads differ only in whether a
 * campaign code and a source code are supplied.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands
{
    public interface IRenewCommandCreator
    {
        IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber, string campaignCode, string sourceCode);

        IAsyncCommand CreateRenewCommand(string analyticsTag, string securePolicyNumber);

        IAsyncCommand CreateViewRenewCommand(string analyticsTag, string securePolicyNumber);
    }
}
