using AndroidX.Biometric;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Components.Droid;
using Bellalin.Mobile.ViewModels.Resources.Authentication;

namespace Bellalin.Mobile.Components.Biometrics.Droid
{
    /// <summary>What the device's BiometricManager answers for strong biometrics.</summary>
    public class DroidBiometricsBehavior : IBiometricsBehavior
    {
        private static int CanAuthenticate()
            => BiometricManager.From(AndroidApp.Context).CanAuthenticate(BiometricManager.Authenticators.BiometricStrong);

        public bool IsBiometricsAvailable => CanAuthenticate() == BiometricManager.BiometricSuccess;

        public bool IsBiometricHardwarePresent
        {
            get
            {
                var status = CanAuthenticate();
                return status == BiometricManager.BiometricSuccess || status == BiometricManager.BiometricErrorNoneEnrolled;
            }
        }
    }

    /// <summary>Texts about Android's biometric method (fingerprint).</summary>
    public class DroidBiometricsResources : IBiometricsResources
    {
        public string HeaderText => "Log in with your fingerprint";
        public string ImageName => "ic_fingerprint";
        public string Method => "fingerprint";
        public string MethodTitle => "Fingerprint";
        public string TagName => "Fingerprint";
        public string BiometricsDisabledMessage => "Fingerprint login has been turned off. You can turn it on again in Settings.";
        public string BiometricsSetupAlteredMessage => "The fingerprints on this device have changed, so fingerprint login has been turned off. You can turn it on again in Settings.";
    }
}
