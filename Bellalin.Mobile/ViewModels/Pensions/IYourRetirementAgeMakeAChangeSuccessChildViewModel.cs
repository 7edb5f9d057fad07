/*
 * Retirement age change success screen; SetUp takes the policy number and the close command, and
 * UserEvent reports its actions.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface IYourRetirementAgeMakeAChangeSuccessChildViewModel
    {
        event EventHandler<YourRetirementAgeMakeAChangeSuccessEventArgs> UserEvent;

        void SetUp(string policyNumber, IAsyncCommand closeCommand);
    }
}
