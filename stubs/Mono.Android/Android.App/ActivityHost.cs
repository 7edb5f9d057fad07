// The host API of the Android stand-in (host stand-in, plain; not an Android API): what the app's
// requests reach (IActivityHost) and where the host registers itself (ActivityHost). See
// /work/notes/android-host-api.md.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
    /// <summary>What the app asks of the system. Every member is called on the main thread
    /// (or the caller's thread when the main looper is not prepared).</summary>
    public interface IActivityHost
    {
        /// <summary>Context.StartActivity / Activity.StartActivityForResult (requestCode -1 when no
        /// result is wanted).</summary>
        void StartActivity(Context source, Intent intent, Bundle options, int requestCode);

        /// <summary>Activity.Finish (the activity is already marked IsFinishing).</summary>
        void FinishActivity(Activity activity);

        /// <summary>Activity.FinishAffinity: the activity and every one below it in the task.</summary>
        void FinishAffinity(Activity activity);

        bool MoveTaskToBack(Activity activity, bool nonRoot);

        /// <summary>True when the activity is the bottom one of its task.</summary>
        bool IsTaskRoot(Activity activity);

        /// <summary>Dialog.Show (the dialog is already marked IsShowing).</summary>
        void ShowDialog(Dialog dialog);

        /// <summary>Dialog.Dismiss / Cancel / Hide (the dialog is already marked not showing).</summary>
        void DismissDialog(Dialog dialog);

        /// <summary>Activity.RequestPermissions (and ActivityCompat's).</summary>
        void RequestPermissions(Activity activity, string[] permissions, int requestCode);

        void SendBroadcast(Context source, Intent intent);

        ComponentName StartService(Context source, Intent intent);

        /// <summary>A message the app shows briefly (Toast, Snackbar).</summary>
        void ShowMessage(Context source, string text);
    }

    public static class ActivityHost
    {
        static IActivityHost current;

        /// <summary>The registered host; until one registers, a shared InProcessActivityHost.</summary>
        public static IActivityHost Current => current ?? (current = new InProcessActivityHost());

        public static void Register(IActivityHost host) => current = host ?? throw new ArgumentNullException(nameof(host));

        /// <summary>Drops the registered host (tests); the next use makes a fresh default.</summary>
        public static void Reset() => current = null;
    }
}
