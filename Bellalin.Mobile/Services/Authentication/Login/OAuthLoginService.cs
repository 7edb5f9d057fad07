using System;
using Bellalin.Mobile.Models.Biometrics;

namespace Bellalin.Mobile.Services.Authentication.Login
{
    public class OAuthLoginService : IOAuthLoginService
    {
        // Sign-in and its token handling belong to the service layer (job 9).
        public void StoreAuthorizationHeader(string authenticationToken) => throw new NotImplementedException("job 9");

        public BiometricStatus GetBiometricStatus() => throw new NotImplementedException("job 9");
    }
}
