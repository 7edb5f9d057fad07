using System;
using Bellalin.Mobile.Application.Support.Injection.Container;
using MvvmCross.Platforms.Android.Core;

namespace Bellalin.Mobile.Application.Support.Mvx.Droid.Setup
{
    /// <summary>
    /// Makes sure MvvmCross and the framework are set up (the application's container exists) before
    /// an activity that can start first (the launcher, a link handler) asks the container for
    /// services.
    /// </summary>
    public static class AppEngineLoader
    {
        public static void EnsureAppEngineIsAvailable()
        {
            if (AppContainerProxy.Instance != null && MvxAndroidSetupSingleton.Instance?.IsInitialized == true)
                return;

            var context = Android.App.Application.Context
                ?? throw new InvalidOperationException("The Android application has not been created");
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(context).EnsureInitialized();

            if (AppContainerProxy.Instance == null)
                throw new InvalidOperationException("The app engine is not available: the setup did not create the application's container");
        }
    }
}
