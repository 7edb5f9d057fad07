using AndroidX.Biometric;

namespace Bellalin.Mobile.Components.Biometrics.Droid
{
    /// <summary>
    /// The biometric prompt's error codes (BiometricPrompt.ERROR_*), as BiometricErrorEvent.ErrorCode.
    /// </summary>
    public enum BiometricError
    {
        HwUnavailable = 1,
        UnableToProcess = 2,
        Timeout = 3,
        NoSpace = 4,
        Canceled = 5,
        Lockout = 7,
        Vendor = 8,
        LockoutPermanent = 9,
        UserCanceled = 10,
        NoBiometrics = 11,
        HwNotPresent = 12,
        NegativeButton = 13,
        NoDeviceCredential = 14,
        KeyPermanentlyInvalidated = 100
    }

    /// <summary>Published when a biometric login should start: the screen shows the prompt with CallbackHandler.</summary>
    public class BiometricStartEvent
    {
        public BiometricStartEvent(BiometricPrompt.AuthenticationCallback callbackHandler)
        {
            CallbackHandler = callbackHandler;
        }

        public BiometricPrompt.AuthenticationCallback CallbackHandler { get; }
    }

    /// <summary>Published when the prompt accepted the user's biometric.</summary>
    public class BiometricSucceededEvent
    {
    }

    /// <summary>Published when the prompt ended with an error (including the user cancelling it).</summary>
    public class BiometricErrorEvent
    {
        public BiometricErrorEvent(BiometricError errorCode, string message = null)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        public BiometricError ErrorCode { get; }

        public string Message { get; }
    }
}
