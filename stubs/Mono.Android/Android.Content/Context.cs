// Stand-in of android.content.Context (host stand-in, plain). Every context of the process shares
// the application's state (package name, resources, data folders, shared preferences); requests
// to start activities go to the activity host (Android.App.ActivityHost).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
        MultiProcess = 4,
    }

    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";
        public const string LayoutInflaterService = "layout_inflater";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string ClipboardService = "clipboard";
        public const string VibratorService = "vibrator";
        public const string TelephonyService = "phone";
        public const string PowerService = "power";
        public const string AlarmService = "alarm";
        public const string KeyguardService = "keyguard";
        public const string FingerprintService = "fingerprint";
        public const string AudioService = "audio";
        public const string ActivityService = "activity";

        protected Context()
        {
        }

        /// <summary>The system (activity host) of the process that made this context: its requests
        /// go there, so those of an ended process reach no later one.</summary>
        internal IActivityHost Host { get; } = ActivityHost.Current;

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual string PackageName => ActivityThread.PackageName;

        public virtual Resources Resources => Resources.App;

        public virtual Context ApplicationContext => (Context)ActivityThread.Application ?? this;

        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName, DataDir = ActivityThread.DataDirectory };

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual Looper MainLooper => Looper.MainLooper;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;

        /// <summary>
        /// Each read builds a new theme from Resources, while Android hands back the same theme
        /// object for a context every time, so changes made to one theme are not seen through a
        /// later read.
        /// </summary>
        public virtual Resources.Theme Theme => Resources.NewTheme();

        /// <summary>
        /// The body is empty, so the id is ignored; on Android this sets the context's theme, but
        /// here Theme and the resource lookups that use it are unaffected.
        /// </summary>
        public virtual void SetTheme(int resid)
        {
        }

        public virtual Java.IO.File FilesDir => ActivityThread.Folder("files");

        public virtual Java.IO.File CacheDir => ActivityThread.Folder("cache");

        public virtual Java.IO.File NoBackupFilesDir => ActivityThread.Folder("no_backup");

        public virtual Java.IO.File DataDir => new Java.IO.File(ActivityThread.DataDirectory);

        public virtual Java.IO.File GetExternalFilesDir(string type) => ActivityThread.Folder(type == null ? "external/files" : "external/files/" + type);

        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => ActivityThread.Folder("app_" + name);

        public virtual Java.IO.File GetDatabasePath(string name) => new Java.IO.File(System.IO.Path.Combine(ActivityThread.Folder("databases").AbsolutePath, name));

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public Java.Lang.ICharSequence GetTextFormatted(int resId) => Resources.GetTextFormatted(resId);

        public string GetText(int resId) => Resources.GetText(resId);

        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Resources.GetDrawable(id, Theme);

        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id, Theme);

        public ColorStateList GetColorStateList(int id) => Resources.GetColorStateList(id, Theme);

        public virtual void StartActivity(Intent intent) => StartActivity(intent, null);

        public virtual void StartActivity(Intent intent, Bundle options)
        {
            if (intent == null)
                throw new ArgumentNullException(nameof(intent));
            Host.StartActivity(this, intent, options, -1);
        }

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void SendBroadcast(Intent intent) => Host.SendBroadcast(this, intent);

        public virtual ComponentName StartService(Intent service) => Host.StartService(this, service);

        /// <summary>Services the code asks for by name; a service the stand-in lacks is null.</summary>
        public virtual Java.Lang.Object GetSystemService(string name) => SystemServices.Get(this, name);

        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => PackageManager.CheckPermission(permission, PackageName);

        public virtual Android.Content.PM.Permission CheckCallingOrSelfPermission(string permission) => CheckSelfPermission(permission);

        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => ObtainStyledAttributes(set, attrs, 0, 0);

        /// <summary>
        /// defStyleAttr and defStyleRes are ignored, while on Android they supply default attribute
        /// values from the theme and a style, so values that only come from those are missing here.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) =>
            new Android.Content.Res.TypedArray(Resources, set, attrs);

        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => new Android.Content.Res.TypedArray(Resources, null, attrs);
    }

    /// <summary>The system services a context hands out. The host may add its own
    /// (SystemServices.Register) for services the stand-in lacks.</summary>
    public static class SystemServices
    {
        static readonly Dictionary<string, Func<Context, Java.Lang.Object>> factories = new Dictionary<string, Func<Context, Java.Lang.Object>>();

        public static void Register(string name, Func<Context, Java.Lang.Object> factory)
        {
            lock (factories)
                factories[name] = factory;
        }

        public static Java.Lang.Object Get(Context context, string name)
        {
            Func<Context, Java.Lang.Object> factory;
            lock (factories)
                factories.TryGetValue(name ?? string.Empty, out factory);
            if (factory != null)
                return factory(context);
            switch (name)
            {
                case Context.InputMethodService:
                    return Android.Views.InputMethods.InputMethodManager.Instance;
                case Context.WindowService:
                    return Android.App.Activity.SharedWindowManager;
                case Context.LayoutInflaterService:
                    return Android.Views.LayoutInflater.From(context);
                case Context.ConnectivityService:
                    return Android.Net.ConnectivityManager.Instance;
                case Context.PowerService:
                    return Android.OS.PowerManager.Instance;
                default:
                    return null;
            }
        }
    }
}
