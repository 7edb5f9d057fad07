// Stand-in of MvvmCross (small working replacement): follows the activities' lifecycles (through the
// Application's activity lifecycle callbacks, and from MvvmCross's own activities).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;

namespace MvvmCross.Platforms.Android
{
    /// <summary>What MvvmCross's activities report of their lifecycle (real MvvmCross's IMvxAndroidActivityLifetimeListener).</summary>
    public interface IMvxAndroidActivityLifetimeListener
    {
        void OnCreate(Activity activity, Bundle bundle);
        void OnStart(Activity activity);
        void OnResume(Activity activity);
        void OnPause(Activity activity);
        void OnStop(Activity activity);
        void OnDestroy(Activity activity);
    }

    /// <summary>The activities alive now (created and not yet destroyed), oldest first.</summary>
    public interface IMvxAndroidActivityList
    {
        IReadOnlyList<Activity> LiveActivities { get; }
    }

    /// <summary>
    /// Tracks the top activity and the live activities. Every report is idempotent, so an activity
    /// reported both by the Application's lifecycle callbacks and by its MvvmCross base counts once.
    /// The top activity is the last one created, started or resumed; when it is destroyed the top
    /// becomes the most recent live one that is not finishing.
    /// </summary>
    public class MvxAndroidActivityTracker : Java.Lang.Object, Application.IActivityLifecycleCallbacks,
        IMvxAndroidCurrentTopActivity, IMvxAndroidActivityLifetimeListener, IMvxAndroidActivityList
    {
        readonly object _gate = new object();
        readonly List<Activity> _live = new List<Activity>();
        Activity _top;

        public Activity Activity
        {
            get { lock (_gate) return _top; }
        }

        public IReadOnlyList<Activity> LiveActivities
        {
            get { lock (_gate) return _live.ToArray(); }
        }

        public void OnCreate(Activity activity, Bundle bundle) => Touch(activity);
        public void OnStart(Activity activity) => Touch(activity);
        public void OnResume(Activity activity) => Touch(activity);
        public void OnPause(Activity activity) { }
        public void OnStop(Activity activity) { }

        public void OnDestroy(Activity activity)
        {
            if (activity == null) return;
            lock (_gate)
            {
                _live.Remove(activity);
                if (ReferenceEquals(_top, activity))
                    _top = _live.LastOrDefault(a => !a.IsFinishing) ?? _live.LastOrDefault();
            }
        }

        void Touch(Activity activity)
        {
            if (activity == null) return;
            lock (_gate)
            {
                if (!_live.Contains(activity))
                    _live.Add(activity);
                _top = activity;
            }
        }

        void Application.IActivityLifecycleCallbacks.OnActivityCreated(Activity activity, Bundle savedInstanceState) => OnCreate(activity, savedInstanceState);
        void Application.IActivityLifecycleCallbacks.OnActivityStarted(Activity activity) => OnStart(activity);
        void Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity) => OnResume(activity);
        void Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity) => OnPause(activity);
        void Application.IActivityLifecycleCallbacks.OnActivityStopped(Activity activity) => OnStop(activity);
        void Application.IActivityLifecycleCallbacks.OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
        void Application.IActivityLifecycleCallbacks.OnActivityDestroyed(Activity activity) => OnDestroy(activity);
    }
}
