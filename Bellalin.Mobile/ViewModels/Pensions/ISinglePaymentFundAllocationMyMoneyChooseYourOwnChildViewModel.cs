/*
 * MyMoney choose-your-own allocation screen; SetUp takes the continue and need-help commands, and
 * UserEvent reports CallUs when need help is tapped.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel
    {
        event EventHandler<SinglePaymentFundAllocationEventArgs> UserEvent;

        void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand);
    }
}
