/*
 * Unisure submit screen; the continue command runs after the chosen payment method has been saved
 * to the session.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentSubmitUnisureChildViewModel
    {
        event EventHandler<SinglePaymentSubmitEventType> OnUserEvent;

        void SetUp(IAsyncCommand continueCommand, IAsyncCommand<string> needHelpCommand);
    }
}
