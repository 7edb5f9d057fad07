// Stand-in of android.app.Activity (host stand-in, plain). The host drives the lifecycle through
// Instrumentation (CallActivityOnCreate ... CallActivityOnDestroy), which also moves the activity's
// fragments; requests the activity makes (StartActivity, Finish, dialogs) go to the host of the process that made it (Context.Host).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    /// <summary>Where an activity is in its lifecycle (stand-in addition).</summary>
    public enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextWrapper
    {
        public const int ResultOk = -1;
        public const int ResultCanceled = 0;
        public const int ResultFirstUser = 1;

        Intent intent;
        Window window;
        LayoutInflater inflater;
        string title;
        FragmentManager fragmentManager;
        Result resultCode = Result.Canceled;
        Intent resultData;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // ------------------------------------------------------------ state (stand-in additions)

        /// <summary>Where the activity is in its lifecycle.</summary>
        public ActivityState LifecycleState { get; internal set; }

        /// <summary>The manifest entry of this activity's class.</summary>
        public ActivityInfo ActivityInfo => ActivityThread.GetActivityInfo(GetType());

        internal int RequestCode { get; set; } = -1;

        internal Activity ResultTo { get; set; }

        internal Result ResultCode => resultCode;

        internal Intent ResultData => resultData;

        internal IMenu OptionsMenu { get; set; }

        internal bool MenuInvalid { get; set; } = true;

        // ------------------------------------------------------------ context and state

        public Intent Intent
        {
            get => intent;
            set => intent = value;
        }

        public void SetIntent(Intent newIntent) => intent = newIntent;

        public Application Application => ActivityThread.Application;

        public override Context ApplicationContext => (Context)ActivityThread.Application ?? this;

        public virtual string Title
        {
            get => title ?? ActivityInfo.Attribute?.Label;
            set
            {
                title = value;
                OnTitleChanged(value == null ? null : new Java.Lang.String(value), new Android.Graphics.Color(0));
            }
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => Title == null ? null : new Java.Lang.String(Title);
            set => Title = value?.ToString();
        }

        public void SetTitle(int titleId) => Title = Resources.GetString(titleId);

        protected virtual void OnTitleChanged(Java.Lang.ICharSequence title, Android.Graphics.Color color)
        {
        }

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed => LifecycleState == ActivityState.Destroyed;

        /// <summary>
        /// Always false in this stub. Android returns true while an activity is being destroyed so
        /// it can be recreated for a configuration change.
        /// </summary>
        public bool IsChangingConfigurations => false;

        /// <summary>True when this activity is the bottom one of its task.</summary>
        public bool IsTaskRoot => Host.IsTaskRoot(this);

        /// <summary>
        /// Every activity reports task 1 in this stub, whereas Android gives each task its own id.
        /// </summary>
        public int TaskId => 1;

        public ComponentName ComponentName => new ComponentName(PackageName, ActivityThread.JavaClassName(GetType()));

        public string LocalClassName => GetType().Name;

        public ComponentName CallingActivity => ResultTo == null ? null : ResultTo.ComponentName;

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Window Window => window ?? (window = new Window(this));

        public IWindowManager WindowManager => SharedWindowManager;

        internal static readonly HostWindowManager SharedWindowManager = new HostWindowManager();

        public virtual LayoutInflater LayoutInflater => inflater ?? (inflater = LayoutInflater.From(this));

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public View CurrentFocus => Window.CurrentFocus;

        /// <summary>The platform fragment manager (android.app.FragmentManager).</summary>
        public FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new FragmentManager(this));

        internal bool HasPlatformFragments => fragmentManager != null;

        /// <summary>The last lifecycle step passed on: a fragment manager made later starts there.</summary>
        internal FragmentStep? LastFragmentStep { get; private set; }

        public override Java.Lang.Object GetSystemService(string name)
        {
            if (name == WindowService)
                return (Java.Lang.Object)WindowManager;
            if (name == LayoutInflaterService)
                return LayoutInflater;
            return base.GetSystemService(name);
        }

        // ------------------------------------------------------------ views

        public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => Window.SetContentView(view, @params);

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) => Window.AddContentView(view, @params);

        public virtual View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        public T RequireViewById<T>(int id) where T : View => FindViewById<T>(id) ?? throw new ArgumentException("ID does not reference a View inside this Activity");

        // ------------------------------------------------------------ requests to the host

        public override void StartActivity(Intent intent, Bundle options) => Host.StartActivity(this, intent, options, -1);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => StartActivityForResult(intent, requestCode, null);

        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) =>
            Host.StartActivity(this, intent, options, requestCode);

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode)
        {
            this.resultCode = resultCode;
            resultData = null;
        }

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Host.FinishActivity(this);
        }

        public virtual void FinishAffinity()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Host.FinishAffinity(this);
        }

        /// <summary>
        /// Android also removes the task from the recent-apps list; here the call does only what
        /// FinishAffinity does.
        /// </summary>
        public virtual void FinishAndRemoveTask() => FinishAffinity();

        public virtual bool MoveTaskToBack(bool nonRoot) => Host.MoveTaskToBack(this, nonRoot);

        internal void MarkFinishing() => IsFinishing = true;

        /// <summary>Runs the action at once on the main thread, else posts it to the main queue.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
                action();
            else
                Looper.MainLooper.Enqueue(action, 0, this);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        public virtual void InvalidateOptionsMenu() => MenuInvalid = true;

        public virtual void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void RequestPermissions(string[] permissions, int requestCode) =>
            Host.RequestPermissions(this, permissions, requestCode);

        /// <summary>
        /// Always false here, so an app's rationale branch never runs. Android returns true once
        /// the user has denied the permission without asking not to be asked again.
        /// </summary>
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;

        // ------------------------------------------------------------ lifecycle callbacks

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>Back: finishes the activity (FragmentActivity pops its fragment back stack first).</summary>
        public virtual void OnBackPressed()
        {
            if (HasPlatformFragments && FragmentManager.PopBackStackImmediate())
                return;
            Finish();
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item) || DispatchFragmentsOptionsItemSelected(item);

        /// <summary>
        /// Android goes up to the parent activity the manifest names and returns false when there
        /// is none. This stub always finishes the activity and returns true.
        /// </summary>
        public virtual bool OnNavigateUp()
        {
            Finish();
            return true;
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnUserInteraction()
        {
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        // ------------------------------------------------------------ what Instrumentation runs

        internal void Attach(Context baseContext, Intent startIntent)
        {
            Attach(baseContext);
            intent = startIntent;
        }

        /// <summary>
        /// Overrides need not call the base lifecycle methods, because their bodies are empty and
        /// nothing checks, whereas Android throws SuperNotCalledException. These Perform steps
        /// raise the Application callbacks whether or not the base is called.
        /// </summary>
        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            LifecycleState = ActivityState.Created;
            DispatchFragments(FragmentStep.Create);
            DispatchFragments(FragmentStep.ActivityCreated);
            // Here OnRestoreInstanceState and OnPostCreate run before OnStart, whereas Android
            // calls them in the same order but after onStart.
            if (savedInstanceState != null)
                OnRestoreInstanceState(savedInstanceState);
            OnPostCreate(savedInstanceState);
            Application?.Each(c => c.OnActivityCreated(this, savedInstanceState));
        }

        internal void PerformStart()
        {
            OnStart();
            LifecycleState = ActivityState.Started;
            DispatchFragments(FragmentStep.Start);
            Application?.Each(c => c.OnActivityStarted(this));
        }

        internal void PerformRestart() => OnRestart();

        internal void PerformResume()
        {
            OnResume();
            LifecycleState = ActivityState.Resumed;
            DispatchFragments(FragmentStep.Resume);
            OnPostResume();
            Application?.Each(c => c.OnActivityResumed(this));
        }

        internal void PerformPause()
        {
            DispatchFragments(FragmentStep.Pause);
            OnPause();
            LifecycleState = ActivityState.Paused;
            Application?.Each(c => c.OnActivityPaused(this));
        }

        internal void PerformStop()
        {
            DispatchFragments(FragmentStep.Stop);
            OnStop();
            LifecycleState = ActivityState.Stopped;
            Application?.Each(c => c.OnActivityStopped(this));
        }

        internal void PerformDestroy()
        {
            DispatchFragments(FragmentStep.Destroy);
            OnDestroy();
            LifecycleState = ActivityState.Destroyed;
            Application?.Each(c => c.OnActivityDestroyed(this));
        }

        internal void PerformNewIntent(Intent newIntent) => OnNewIntent(newIntent);

        internal void PerformSaveInstanceState(Bundle outState)
        {
            OnSaveInstanceState(outState);
            Application?.Each(c => c.OnActivitySaveInstanceState(this, outState));
        }

        internal void PerformActivityResult(int requestCode, Result result, Intent data) => OnActivityResult(requestCode, result, data);

        internal void PerformRequestPermissionsResult(int requestCode, string[] permissions, Permission[] results) =>
            OnRequestPermissionsResult(requestCode, permissions, results);

        /// <summary>Moves the activity's fragments along with it.</summary>
        internal virtual void DispatchFragments(FragmentStep step)
        {
            LastFragmentStep = step;
            fragmentManager?.Dispatch(step);
        }

        internal virtual bool DispatchFragmentsOptionsItemSelected(IMenuItem item) => false;
    }

    /// <summary>A lifecycle step the activity passes on to its fragment managers.</summary>
    internal enum FragmentStep
    {
        Create,
        ActivityCreated,
        Start,
        Resume,
        Pause,
        Stop,
        Destroy,
    }
}
