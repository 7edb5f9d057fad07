using Bellalin.Mobile.Presentation.Popup;

namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    /// <summary>
    /// The alerts shared by the two-step verification screens.
    /// </summary>
    public interface IMfaAlerts
    {
        void Setup(ISimplePopupPresenter popupPresenter);

        void NeedInternetConnectivityAlert();

        void ServerErrorAlert(string title, string message);
    }
}
