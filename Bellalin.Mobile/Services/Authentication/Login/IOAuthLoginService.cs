using Bellalin.Mobile.Models.Biometrics;

namespace Bellalin.Mobile.Services.Authentication.Login
{
    public interface IOAuthLoginService
    {
        /// <summary>
        /// Keeps the token that authorises later calls to the insurer's servers.
        /// </summary>
        void StoreAuthorizationHeader(string authenticationToken);

        BiometricStatus GetBiometricStatus();
    }
}
