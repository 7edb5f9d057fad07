/*
 * MyMoney submit screen; SetUp hands the continue and need-help commands to the in-app submit
 * operation it wraps.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentSubmitMyMoneyChildViewModel
    {
        event EventHandler<SinglePaymentSubmitEventType> UserEvent;

        void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand);
    }
}
