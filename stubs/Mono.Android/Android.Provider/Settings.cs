// Stand-in of android.provider.Settings (host stand-in, plain): the action names and the secure
// setting the code reads.
using Android.Content;
using Android.Runtime;

namespace Android.Provider
{
    [Register("android/provider/Settings", DoNotGenerateAcw = true)]
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionSecuritySettings = "android.settings.SECURITY_SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionIgnoreBatteryOptimizationSettings = "android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS";
        public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
        public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
        public const string ActionFingerprintEnroll = "android.settings.FINGERPRINT_ENROLL";
        public const string ActionBiometricEnroll = "android.settings.BIOMETRIC_ENROLL";
        public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";

        Settings()
        {
        }

        [Register("android/provider/Settings$Secure", DoNotGenerateAcw = true)]
        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            Secure()
            {
            }

            /// <summary>
            /// The resolver is ignored in this stub: android_id gives one fixed string and any
            /// other name gives null, unlike Android, which reads the setting through the resolver.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "5e7a0d1c4b2f9e31" : null;
        }
    }
}
