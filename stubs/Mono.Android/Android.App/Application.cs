// Stand-in of android.app.Application (host stand-in, plain). The host creates the app's
// [Application] class through its (IntPtr, JniHandleOwnership) constructor (Instrumentation.NewApplication).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        static Context context;

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The application's context (Xamarin's Application.Context).</summary>
        public static Context Context
        {
            get => context ?? (Context)ActivityThread.Application ?? (context = new Application());
            internal set => context = value;
        }

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        /// <summary>
        /// Empty here, as are OnTrimMemory and OnConfigurationChanged. In Android, the base
        /// Application also forwards these events to the callbacks added with
        /// registerComponentCallbacks, and this stub has no way to add such callbacks.
        /// </summary>
        public virtual void OnLowMemory()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (Callbacks)
                Callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (Callbacks)
                Callbacks.Remove(callback);
        }

        internal readonly System.Collections.Generic.List<IActivityLifecycleCallbacks> Callbacks = new System.Collections.Generic.List<IActivityLifecycleCallbacks>();

        internal void Each(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] callbacks;
            lock (Callbacks)
                callbacks = Callbacks.ToArray();
            foreach (var callback in callbacks)
                call(callback);
        }

        [Register("android/app/Application$ActivityLifecycleCallbacks", "", "Android.App.Application/IActivityLifecycleCallbacksInvoker")]
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public enum TrimMemory
    {
        Complete = 80,
        Moderate = 60,
        Background = 40,
        UiHidden = 20,
        RunningCritical = 15,
        RunningLow = 10,
        RunningModerate = 5,
    }
}
