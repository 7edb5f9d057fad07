// Stand-in of android.app.Instrumentation (host stand-in, plain): how the host creates the
// application and activities and moves them through their lifecycle, with their fragments.
using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Instrumentation", DoNotGenerateAcw = true)]
    public class Instrumentation : Java.Lang.Object
    {
        public static Instrumentation Instance { get; } = new Instrumentation();

        /// <summary>Creates the application object as Android's runtime does: a new Java object and
        /// the class's (IntPtr, JniHandleOwnership) constructor (else its parameterless one); it
        /// becomes ActivityThread.Application and Application.Context. OnCreate is not called.</summary>
        public virtual Application NewApplication(Type applicationType)
        {
            applicationType = applicationType ?? typeof(Application);
            if (!typeof(Application).IsAssignableFrom(applicationType))
                throw new ArgumentException(applicationType + " is no Android.App.Application");
            Application application;
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var jni = applicationType.GetConstructor(flags, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            try
            {
                if (jni != null)
                {
                    var handle = Java.Interop.JavaSide.NewReference(Java.Interop.JavaSide.Allocate(Java.Interop.JavaSide.ClassForManagedType(applicationType)), false);
                    application = (Application)jni.Invoke(new object[] { handle, JniHandleOwnership.TransferLocalRef });
                }
                else
                    application = (Application)Activator.CreateInstance(applicationType, true);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            ActivityThread.Application = application;
            Application.Context = application;
            return application;
        }

        public virtual void CallApplicationOnCreate(Application app) => app.OnCreate();

        /// <summary>Creates an activity of the type (parameterless constructor) and attaches it:
        /// base context = the application, Intent = the start intent.</summary>
        public virtual Activity NewActivity(Type activityType, Intent intent)
        {
            Activity activity;
            try
            {
                activity = (Activity)Activator.CreateInstance(activityType, true);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            activity.Attach((Context)ActivityThread.Application ?? Application.Context, intent);
            var info = ActivityThread.GetActivityInfo(activityType);
            if (info.ScreenOrientation != ScreenOrientation.Unspecified)
                activity.RequestedOrientation = info.ScreenOrientation;
            return activity;
        }

        public virtual void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);

        public virtual void CallActivityOnStart(Activity activity) => activity.PerformStart();

        public virtual void CallActivityOnRestart(Activity activity) => activity.PerformRestart();

        public virtual void CallActivityOnResume(Activity activity) => activity.PerformResume();

        public virtual void CallActivityOnPause(Activity activity) => activity.PerformPause();

        public virtual void CallActivityOnStop(Activity activity) => activity.PerformStop();

        public virtual void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();

        public virtual void CallActivityOnNewIntent(Activity activity, Intent intent) => activity.PerformNewIntent(intent);

        public virtual void CallActivityOnSaveInstanceState(Activity activity, Bundle outState) => activity.PerformSaveInstanceState(outState);

        /// <summary>Delivers a result to the activity that asked for it (before it resumes).</summary>
        public virtual void CallActivityOnActivityResult(Activity activity, int requestCode, Result resultCode, Intent data) =>
            activity.PerformActivityResult(requestCode, resultCode, data);

        public virtual void CallActivityOnRequestPermissionsResult(Activity activity, int requestCode, string[] permissions, Permission[] results) =>
            activity.PerformRequestPermissionsResult(requestCode, permissions, results);

        /// <summary>The activity's options menu: created (OnCreateOptionsMenu) on first use and
        /// after InvalidateOptionsMenu, then OnPrepareOptionsMenu. Null when the activity shows no menu.</summary>
        public virtual Android.Views.IMenu GetOptionsMenu(Activity activity)
        {
            if (activity.OptionsMenu == null || activity.MenuInvalid)
            {
                var menu = new Android.Views.HostMenu(activity);
                activity.MenuInvalid = false;
                activity.OptionsMenu = activity.OnCreateOptionsMenu(menu) ? menu : null;
            }
            if (activity.OptionsMenu != null && !activity.OnPrepareOptionsMenu(activity.OptionsMenu))
                return null;
            return activity.OptionsMenu;
        }

        /// <summary>A tap on a menu item (or on the toolbar's Up button: itemId = android.R.id.home,
        /// 16908332): OnMenuItemSelected -> OnOptionsItemSelected, then the fragments'.</summary>
        public virtual bool SelectOptionsItem(Activity activity, int itemId)
        {
            var menu = GetOptionsMenu(activity);
            // The toolbar standing as the action bar shows the options menu: items added to its own
            // menu are selected the same way.
            var item = menu?.FindItem(itemId)
                       ?? (activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.Toolbar?.Menu?.FindItem(itemId)
                       ?? Android.Views.HostMenu.HomeItem(activity, itemId);
            if (item == null)
                return false;
            return activity.OnMenuItemSelected(0, item);
        }
    }
}
