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
    }
}
