/*
 * Card pay screen: SetUp takes the command that runs with the payment reference once payment is
 * taken.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentCardPayUnisureChildViewModel
    {
        event EventHandler<SinglePaymentCardPayEventType> UserEvent;

        void SetUp(IAsyncCommand<string> paymentTakenCommand);
    }
}
