/*
 * Shows a popup for a customer retrieval error event through the popup presenter the caller passes
 * in.
 */
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup;

namespace SolsaVia.Core.ViewModels.Account.Authentication.Events
{
    public interface ICustomerRetrievalEventPopupDelegate
    {
        void DisplayPopupForEvent(ISimplePopupPresenter popupPresenter, CustomerRetrievalErrorEvent evt);
    }
}
