// Stand-in of androidx.biometric (host stand-in, plain): the prompt goes to the activity host as a
// dialog (title, subtitle, negative button); the negative button reports ErrorNegativeButton,
// cancelling ErrorUserCanceled. The fingerprint sensor is the host's (Touch): an enrolled finger
// reports success, another finger a failed attempt (the prompt stays), the fifth failure in a row
// ErrorLockout.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.Biometric
{
    /// <summary>
    /// Stub that shows the prompt as an AlertDialog and reports through the callback. The static
    /// shown field ties it to Touch, and End clears shown and dismisses the dialog before
    /// reporting, so a callback that starts a new prompt keeps it.
    /// </summary>
    [Register("androidx/biometric/BiometricPrompt", DoNotGenerateAcw = true)]
    public class BiometricPrompt : Java.Lang.Object
    {
        public const int ErrorHwUnavailable = 1;
        public const int ErrorUnableToProcess = 2;
        public const int ErrorTimeout = 3;
        public const int ErrorNoSpace = 4;
        public const int ErrorCanceled = 5;
        public const int ErrorLockout = 7;
        public const int ErrorVendor = 8;
        public const int ErrorLockoutPermanent = 9;
        public const int ErrorUserCanceled = 10;
        public const int ErrorNoBiometrics = 11;
        public const int ErrorHwNotPresent = 12;
        public const int ErrorNegativeButton = 13;
        public const int ErrorNoDeviceCredential = 14;

        /// <summary>Failed attempts in a row before the sensor locks out, as Android counts them.</summary>
        public const int AttemptsBeforeLockout = 5;

        static BiometricPrompt shown;
        static int failedAttempts;

        readonly Context context;
        readonly AuthenticationCallback callback;
        Android.App.AlertDialog dialog;

        public BiometricPrompt(FragmentActivity fragmentActivity, AuthenticationCallback callback)
        {
            context = fragmentActivity ?? throw new ArgumentNullException(nameof(fragmentActivity));
            this.callback = callback ?? throw new ArgumentNullException(nameof(callback));
        }

        /// <summary>
        /// The executor is ignored, so callbacks run on the calling thread; AndroidX posts them to
        /// the executor.
        /// </summary>
        public BiometricPrompt(FragmentActivity fragmentActivity, Java.Util.Concurrent.IExecutor executor, AuthenticationCallback callback) : this(fragmentActivity, callback)
        {
        }

        public BiometricPrompt(AndroidX.Fragment.App.Fragment fragment, AuthenticationCallback callback)
        {
            context = fragment.RequireContext();
            this.callback = callback ?? throw new ArgumentNullException(nameof(callback));
        }

        public void Authenticate(PromptInfo info) => Authenticate(info, null);

        public void Authenticate(PromptInfo info, CryptoObject crypto)
        {
            // Shows Subtitle, or Description only when there is no subtitle; AndroidX shows both.
            var builder = new Android.App.AlertDialog.Builder(context)
                .SetTitle(info.Title)
                .SetMessage(info.Subtitle ?? info.Description)
                .SetCancelable(true);
            if (info.NegativeButtonText != null)
                builder.SetNegativeButton(info.NegativeButtonText, (s, e) => End(() => callback.OnAuthenticationError(ErrorNegativeButton, new Java.Lang.String(info.NegativeButtonText))));
            dialog = builder.Create();
            dialog.CancelEvent += (s, e) => End(() => callback.OnAuthenticationError(ErrorUserCanceled, new Java.Lang.String("Authentication cancelled by user")));
            shown = this;
            this.crypto = crypto;
            dialog.Show();
        }

        public void CancelAuthentication()
        {
            if (shown == this)
                shown = null;
            dialog?.Dismiss();
        }

        CryptoObject crypto;

        /// <summary>A finger on the sensor (stand-in addition: the host is the device's sensor).
        /// False when no prompt is shown, so the touch goes nowhere.</summary>
        public static bool Touch(bool enrolledFinger)
        {
            var prompt = shown;
            if (prompt == null)
                return false;
            if (enrolledFinger)
            {
                failedAttempts = 0;
                prompt.End(() => prompt.callback.OnAuthenticationSucceeded(new AuthenticationResult(prompt.crypto)));
            }
            else if (++failedAttempts >= AttemptsBeforeLockout)
            {
                failedAttempts = 0;
                prompt.End(() => prompt.callback.OnAuthenticationError(ErrorLockout, new Java.Lang.String("Too many attempts. Try again later.")));
            }
            else
                prompt.callback.OnAuthenticationFailed();
            return true;
        }

        void End(Action report)
        {
            if (shown == this)
                shown = null;
            dialog?.Dismiss();
            report();
        }

        [Register("androidx/biometric/BiometricPrompt$AuthenticationCallback", DoNotGenerateAcw = true)]
        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            protected AuthenticationCallback()
            {
            }

            protected AuthenticationCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public virtual void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }
        }

        [Register("androidx/biometric/BiometricPrompt$AuthenticationResult", DoNotGenerateAcw = true)]
        public class AuthenticationResult : Java.Lang.Object
        {
            internal AuthenticationResult(CryptoObject crypto)
            {
                CryptoObject = crypto;
            }

            public CryptoObject CryptoObject { get; }

            /// <summary>
            /// Fixed value here; AndroidX reports the kind of authentication actually used.
            /// </summary>
            public int AuthenticationType => 2;
        }

        [Register("androidx/biometric/BiometricPrompt$CryptoObject", DoNotGenerateAcw = true)]
        public class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Java.Lang.Object cipher)
            {
                Cipher = cipher;
            }

            public Java.Lang.Object Cipher { get; }
        }

        [Register("androidx/biometric/BiometricPrompt$PromptInfo", DoNotGenerateAcw = true)]
        public class PromptInfo : Java.Lang.Object
        {
            internal PromptInfo()
            {
            }

            public string Title { get; internal set; }
            public string Subtitle { get; internal set; }
            public string Description { get; internal set; }
            public string NegativeButtonText { get; internal set; }
            /// <summary>
            /// This and AllowedAuthenticators are stored, but Authenticate ignores both, unlike
            /// AndroidX.
            /// </summary>
            public bool IsConfirmationRequired { get; internal set; } = true;
            public int AllowedAuthenticators { get; internal set; }

            [Register("androidx/biometric/BiometricPrompt$PromptInfo$Builder", DoNotGenerateAcw = true)]
            public class Builder : Java.Lang.Object
            {
                readonly PromptInfo info = new PromptInfo();

                public Builder SetTitle(string title) { info.Title = title; return this; }
                public Builder SetSubtitle(string subtitle) { info.Subtitle = subtitle; return this; }
                public Builder SetDescription(string description) { info.Description = description; return this; }
                public Builder SetNegativeButtonText(string text) { info.NegativeButtonText = text; return this; }
                public Builder SetConfirmationRequired(bool required) { info.IsConfirmationRequired = required; return this; }
                public Builder SetAllowedAuthenticators(int authenticators) { info.AllowedAuthenticators = authenticators; return this; }

                public PromptInfo Build()
                {
                    // Only the title is checked; AndroidX also throws when the negative button
                    // text is missing and device credential is not allowed.
                    if (string.IsNullOrEmpty(info.Title))
                        throw new ArgumentException("Title must be set and non-empty.");
                    return info;
                }
            }
        }
    }

    [Register("androidx/biometric/BiometricManager", DoNotGenerateAcw = true)]
    public class BiometricManager : Java.Lang.Object
    {
        public const int BiometricSuccess = 0;
        public const int BiometricErrorHwUnavailable = 1;
        public const int BiometricErrorNoneEnrolled = 11;
        public const int BiometricErrorNoHardware = 12;

        /// <summary>What CanAuthenticate answers (the host may change it; stand-in addition).</summary>
        public static int Availability { get; set; } = BiometricSuccess;

        BiometricManager()
        {
        }

        public static BiometricManager From(Context context) => new BiometricManager();

        public int CanAuthenticate() => Availability;

        /// <summary>
        /// The argument is ignored; AndroidX answers for the kinds requested.
        /// </summary>
        public int CanAuthenticate(int authenticators) => Availability;

        public static class Authenticators
        {
            public const int BiometricStrong = 15;
            public const int BiometricWeak = 255;
            public const int DeviceCredential = 32768;
        }
    }
}
