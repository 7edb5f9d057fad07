// Stand-in of Xamarin.Essentials.Platform (host stand-in, plain): remembers the application and
// follows the current activity, as Essentials does.
using System;
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static Application application;
        static Activity current;

        public static Application AppContext => application ?? ActivityThread.Application;

        public static Activity CurrentActivity => current;

        public static void Init(Application application)
        {
            Platform.application = application ?? throw new ArgumentNullException(nameof(application));
            application.RegisterActivityLifecycleCallbacks(new Tracker());
        }

        public static void Init(Activity activity, Bundle bundle)
        {
            current = activity;
            if (application == null && activity?.Application != null)
                Init(activity.Application);
        }

        /// <summary>
        /// Empty in this stub; Essentials forwards these results to its pending permission
        /// requests.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }

        sealed class Tracker : Java.Lang.Object, Application.IActivityLifecycleCallbacks
        {
            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => current = activity;
            public void OnActivityStarted(Activity activity) => current = activity;
            public void OnActivityResumed(Activity activity) => current = activity;
            public void OnActivityPaused(Activity activity)
            {
            }
            public void OnActivityStopped(Activity activity)
            {
            }
            public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
            {
            }
            public void OnActivityDestroyed(Activity activity)
            {
                if (current == activity)
                    current = null;
            }
        }
    }
}
