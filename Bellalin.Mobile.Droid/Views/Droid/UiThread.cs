using System;
using Android.OS;

namespace Bellalin.Mobile.Views.Droid
{
    /// <summary>Runs view work on the main (UI) thread: at once when already on it, else posted to its looper.</summary>
    public static class UiThread
    {
        public static bool IsMainThread => Looper.MainLooper.IsCurrentThread;

        public static void Run(Action action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            if (IsMainThread)
                action();
            else
                new Handler(Looper.MainLooper).Post(action);
        }
    }
}
