/*
 * Handles a customer retrieval error by dismissing any progress indicator and then showing a
 * generic unknown-error alert, whose only button, OK, dismisses it.
 */
using System;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Authentication.Events
{
    public class CustomerRetrievalEventPopupDelegate : ICustomerRetrievalEventPopupDelegate
    {
        public void DisplayPopupForEvent(ISimplePopupPresenter popupPresenter, CustomerRetrievalErrorEvent evt)
        {
            popupPresenter.DismissProgress();
            popupPresenter.ShowAlert(new AlertViewModel
            {
                Message = ErrorStrings.UnknownError,
                NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                {
                    // The OK command closes the alert through the presenter captured from the
                    // parameter and completes at once.
                    popupPresenter.DismissAlert();
                    return System.Threading.Tasks.Task.CompletedTask;
                }))
            });
        }
    }
}
