using System;
using Bellalin.Mobile.Presentation.Popup;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    /// <summary>
    /// Where the user goes after signing in (biometrics set-up offer, two-step verification prompt,
    /// then the app's hub). The targets are the app's own screens.
    /// </summary>
    public class UserLoggedInHandler : IUserLoggedInHandler
    {
        public void HandleUserLoggedIn(ISimpleNavigator simpleNavigator, ISimplePopupPresenter simplePopupPresenter, string password, bool mfaVerified)
        {
            throw new NotImplementedException("job 9");
        }
    }
}
