// Stand-in of androidx.biometric (host stand-in, plain): the prompt goes to the activity host as a
// dialog (title, subtitle, negative button) with an extra "Authenticate" button; pressing it
// reports success, the negative button reports ErrorNegativeButton, cancelling ErrorUserCanceled.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.Biometric
{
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

        /// <summary>The button the host presses to pass the check (stand-in addition).</summary>
        public const string AuthenticateButtonText = "Authenticate";

        readonly Context context;
        readonly AuthenticationCallback callback;
        Android.App.AlertDialog dialog;

        public BiometricPrompt(FragmentActivity fragmentActivity, AuthenticationCallback callback)
        {
            context = fragmentActivity ?? throw new ArgumentNullException(nameof(fragmentActivity));
            this.callback = callback ?? throw new ArgumentNullException(nameof(callback));
        }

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
            var builder = new Android.App.AlertDialog.Builder(context)
                .SetTitle(info.Title)
                .SetMessage(info.Subtitle ?? info.Description)
                .SetCancelable(true)
                .SetPositiveButton(AuthenticateButtonText, (s, e) => callback.OnAuthenticationSucceeded(new AuthenticationResult(crypto)));
            if (info.NegativeButtonText != null)
                builder.SetNegativeButton(info.NegativeButtonText, (s, e) => callback.OnAuthenticationError(ErrorNegativeButton, new Java.Lang.String(info.NegativeButtonText)));
            dialog = builder.Create();
            dialog.CancelEvent += (s, e) => callback.OnAuthenticationError(ErrorUserCanceled, new Java.Lang.String("Authentication cancelled by user"));
            dialog.Show();
        }

        public void CancelAuthentication() => dialog?.Dismiss();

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

        public int CanAuthenticate(int authenticators) => Availability;

        public static class Authenticators
        {
            public const int BiometricStrong = 15;
            public const int BiometricWeak = 255;
            public const int DeviceCredential = 32768;
        }
    }
}
