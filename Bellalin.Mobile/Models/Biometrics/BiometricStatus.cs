namespace Bellalin.Mobile.Models.Biometrics
{
    public enum BiometricStatus
    {
        // The device cannot do biometric login (no sensor or nothing enrolled).
        Unavailable,
        // Biometric login is available on the device but not switched on for the user.
        SetToAva,
        // Biometric login is switched on for the user.
        Enabled
    }
}
