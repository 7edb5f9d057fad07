/*
 * Retirement age change screen; SetUp can be awaited and takes the policy number and the continue
 * and need-help commands; UserEvent reports actions.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IYourRetirementAgeMakeAChangeChildViewModel
    {
        event EventHandler<YourRetirementAgeMakeAChangeEventArgs> UserEvent;

        Task SetUp(string policyNumber, IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand);
    }
}
