using System;
using Android.Content;
using Bellalin.Mobile.Components.Droid;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Services.AppStore;

namespace Bellalin.Mobile.Components.AppStore.Droid
{
    /// <summary>
    /// Opens the store page of one of the insurer's apps (an ACTION_VIEW intent for its
    /// market://details address, which the host receives) and asks the store whether it offers a
    /// newer version of one.
    /// </summary>
    public class DroidAppStoreComponent : IAppStoreService
    {
        public void StartAppInstallJourney(MobileApp app) => OpenStorePage(app);

        public void StartAppStoreJourney(MobileApp app) => OpenStorePage(app);

        public bool IsUpdateAvailable(MobileApp app) => Android.App.AppStore.IsUpdateAvailable(AndroidApp.Context, DroidPackageNames.For(app));

        private static void OpenStorePage(MobileApp app)
        {
            var packageName = DroidPackageNames.For(app);
            if (packageName == null)
                throw new ArgumentException("No store page for " + app, nameof(app));
            AndroidApp.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packageName)));
        }
    }

    /// <summary>The Android package of each of the insurer's apps; SolsaVia is this app's own package.</summary>
    public static class DroidPackageNames
    {
        public static string For(MobileApp app)
        {
            switch (app)
            {
                case MobileApp.SolsaVia:
                    return AndroidApp.Context.PackageName;
                case MobileApp.BellalinDrive:
                    return "co.uk.bellalin.drive";
                case MobileApp.MotConf:
                    return "co.uk.bellalin.motconf";
                default:
                    return null;
            }
        }
    }
}
