using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    public interface IOAuthAccountBehavior
    {
        /// <summary>
        /// Stores the refresh token behind the device's biometric lock for fingerprint login.
        /// </summary>
        Task EnableBiometrics(string refreshToken);

        /// <summary>
        /// Removes the biometric login token; userDecision records that the user chose this.
        /// </summary>
        Task DisableBiometrics(bool userDecision);
    }
}
