/*
 * Handles login process errors, along with the authentication method used, and login stage
 * changes.
 */
using Bellalin.Mobile.Models.Login;

namespace SolsaVia.Core.ViewModels.Account
{
    public interface IAuthenticationStatusPopupDelegate
    {
        void HandleLoginProcessError(LoginProcessError loginProcessError, AuthenticationMethod authenticationMethod);

        void HandleLoginProcessStageChanged(LoginProcessStage loginProcessStage);
    }
}
