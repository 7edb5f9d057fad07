// Stand-in of MvvmCross (small working replacement): the launcher activity that runs the setup and starts the app.
using Android.OS;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// The first activity: OnCreate runs the setup if it has not run (and shows the layout given,
    /// if any); once resumed, it starts the app (IMvxAppStart.Start with GetAppStartHint), which
    /// navigates to the first view model. When the app has started already, the splash finishes
    /// instead. A splash that finished itself in OnCreate does nothing more.
    /// </summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        protected const int NoContent = 0;

        readonly int _resourceId;
        Bundle _bundle;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            _bundle = bundle;
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (!IsFinishing)
                RunAppStart(_bundle);
        }

        protected virtual void RunAppStart(Bundle bundle)
        {
            var appStart = Mvx.IoCProvider.Resolve<IMvxAppStart>();
            if (appStart.IsStarted)
                Finish();
            else
                appStart.Start(GetAppStartHint(bundle));
        }

        /// <summary>The hint the app start gets (none by default).</summary>
        protected virtual object GetAppStartHint(object hint = null) => null;
    }
}
