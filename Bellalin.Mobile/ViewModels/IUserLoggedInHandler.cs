using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.ViewModels
{
    /// <summary>
    /// Decides where the user goes once signed in (and what they are offered first), from the
    /// login screen or after the one-time code check (mfaVerified).
    /// </summary>
    public interface IUserLoggedInHandler
    {
        void HandleUserLoggedIn(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter, string password, bool mfaVerified);
    }
}
