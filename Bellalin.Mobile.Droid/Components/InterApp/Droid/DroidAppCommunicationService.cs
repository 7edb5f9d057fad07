/*
 * Checks a fixed pair of apps by asking the package manager for each one's package name from
 * DroidPackageNames. A lookup that throws NameNotFoundException counts as not installed.
 */
using System.Collections.Generic;
using Android.Content.PM;
using Bellalin.Mobile.Components.AppStore.Droid;
using Bellalin.Mobile.Components.Droid;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Services.InterApp;

namespace Bellalin.Mobile.Components.InterApp.Droid
{
    /// <summary>The insurer's other apps that the package manager reports installed (this app itself excluded).</summary>
    public class DroidAppCommunicationService : IAppCommunicationService
    {
        public IEnumerable<MobileApp> FindInstalledApps()
        {
            var installed = new List<MobileApp>();
            var packageManager = AndroidApp.Context.PackageManager;
            foreach (var app in new[] { MobileApp.BellalinDrive, MobileApp.MotConf })
            {
                try
                {
                    // The returned info is unused; only whether this call throws matters.
                    packageManager.GetPackageInfo(DroidPackageNames.For(app), 0);
                    installed.Add(app);
                }
                catch (PackageManager.NameNotFoundException)
                {
                }
            }
            // Apps appear in the array's order, and the list is empty when neither app is found.
            return installed;
        }
    }
}
