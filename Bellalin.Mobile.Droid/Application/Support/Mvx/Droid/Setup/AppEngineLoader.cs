using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Injection.Container;
using MvvmCross.Platforms.Android.Core;

namespace Bellalin.Mobile.Application.Support.Mvx.Droid.Setup
{
    /// <summary>
    /// Makes sure MvvmCross and the framework are set up (the application's container exists) and
    /// the app engine has started (its background behaviours listen on the event bus) before an
    /// activity that can start first (the launcher, a link handler) asks the container for services
    /// or publishes what the app was opened with.
    /// </summary>
    public static class AppEngineLoader
    {
        public static void EnsureAppEngineIsAvailable()
        {
            if (AppContainerProxy.Instance == null || MvxAndroidSetupSingleton.Instance?.IsInitialized != true)
                EnsureSetup();

            // On a cold start the app start has not run yet: the engine starts here, off the main
            // thread's queue, so nothing it awaits waits for the main thread blocked on it.
            var engine = AppContainerProxy.Instance.GetInstance<IAppEngine>();
            if (!engine.IsStarted)
                Task.Run(engine.Start).Wait();
        }

        private static void EnsureSetup()
        {
            var context = Android.App.Application.Context
                ?? throw new InvalidOperationException("The Android application has not been created");
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(context).EnsureInitialized();

            if (AppContainerProxy.Instance == null)
                throw new InvalidOperationException("The app engine is not available: the setup did not create the application's container");
        }
    }
}
