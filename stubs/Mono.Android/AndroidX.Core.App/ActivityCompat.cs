// Stand-in of androidx.core.app.ActivityCompat and NotificationManagerCompat (host stand-in, plain).
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Core.App
{
    [Register("androidx/core/app/ActivityCompat", DoNotGenerateAcw = true)]
    public class ActivityCompat : AndroidX.Core.Content.ContextCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);

        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => activity.ShouldShowRequestPermissionRationale(permission);

        public static void FinishAffinity(Activity activity) => activity.FinishAffinity();

        /// <summary>
        /// The body is empty, so nothing is recreated here, unlike the real ActivityCompat, which
        /// recreates the activity.
        /// </summary>
        public static void RecreateActivity(Activity activity)
        {
        }
    }

    [Register("androidx/core/app/NotificationManagerCompat", DoNotGenerateAcw = true)]
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        NotificationManagerCompat()
        {
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        /// <summary>The host may turn notifications off (stand-in addition).</summary>
        public static bool Enabled { get; set; } = true;

        public bool AreNotificationsEnabled() => Enabled;
    }
}
