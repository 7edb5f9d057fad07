using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Biometrics
{
    public interface IBiometricsBehavior
    {
        /// <summary>
        /// The device has biometric hardware and the user has enrolled a biometric.
        /// </summary>
        bool IsBiometricsAvailable { get; }

        /// <summary>
        /// The device has biometric hardware, whether or not anything is enrolled.
        /// </summary>
        bool IsBiometricHardwarePresent { get; }

        /// <summary>
        /// Asks the user for their biometric (the screen shows the device's prompt): true when it
        /// matched, false when the prompt ended otherwise (cancelled, use password, locked out).
        /// </summary>
        Task<bool> Authenticate();
    }
}
