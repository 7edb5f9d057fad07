/*
 * Payment details screen; continue runs only once the entered details are stored, and OnUserEvent
 * names each picker opened.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    public interface ISinglePaymentInAppDetailUnisureChildViewModel
    {
        event EventHandler<SinglePaymentDetailsEventType> OnUserEvent;

        void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand);
    }
}
