using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.App;

namespace Bellalin.Mobile.Components.Permissions.Droid
{
    /// <summary>
    /// Asks Android, from an activity, for runtime permissions or for a system setting (an intent
    /// whose answer is the activity's result) and hands the answer to the caller. The framework's
    /// base activity passes its permission and activity results here.
    /// </summary>
    public static class DroidPermissionRequester
    {
        private static readonly Dictionary<int, Action<bool>> Pending = new Dictionary<int, Action<bool>>();
        private static int _nextRequestCode = 0x4D00;

        /// <summary>
        /// onResult hears true when every permission was granted.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, Action<bool> onResult)
        {
            ActivityCompat.RequestPermissions(activity, permissions, Register(onResult));
        }

        /// <summary>
        /// Starts the system screen or dialog of the intent; onResult hears whether it answered Ok.
        /// </summary>
        public static void RequestSetting(Activity activity, Intent intent, Action<bool> onResult)
        {
            activity.StartActivityForResult(intent, Register(onResult));
        }

        /// <summary>
        /// False when the request was not made here.
        /// </summary>
        public static bool OnRequestPermissionsResult(int requestCode, Permission[] grantResults) =>
            Complete(requestCode, grantResults != null && grantResults.Length > 0 && grantResults.All(r => r == Permission.Granted));

        public static bool OnActivityResult(int requestCode, Result resultCode) => Complete(requestCode, resultCode == Result.Ok);

        private static int Register(Action<bool> onResult)
        {
            lock (Pending)
            {
                var requestCode = _nextRequestCode++;
                Pending[requestCode] = onResult;
                return requestCode;
            }
        }

        private static bool Complete(int requestCode, bool granted)
        {
            Action<bool> onResult;
            lock (Pending)
            {
                if (!Pending.TryGetValue(requestCode, out onResult))
                {
                    return false;
                }

                Pending.Remove(requestCode);
            }

            onResult?.Invoke(granted);
            return true;
        }
    }
}
