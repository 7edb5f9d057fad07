/*
 * Creates the commands behind call actions; the two parameterless methods take no number, so the
 * implementation decides it.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface ICallCommandCreator
    {
        IAsyncCommand CreateCallCommand(PhoneNumber phoneNumber, string policyNumber);

        IAsyncCommand CreateCallGroupAccountDetailCommand();

        IAsyncCommand CreateCallMyMoneyAccountCommand();
    }
}
