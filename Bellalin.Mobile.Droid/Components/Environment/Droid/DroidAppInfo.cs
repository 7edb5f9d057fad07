/*
 * Both properties query the package manager again on every read, through AndroidApp.Context, which
 * throws if the application has not been created.
 */
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Environment.Droid
{
    /// <summary>The app's label and version name as the package manager reports them.</summary>
    public class DroidAppInfo : IAppInfo
    {
        public string AppName
        {
            get
            {
                var context = AndroidApp.Context;
                return context.ApplicationInfo.LoadLabel(context.PackageManager);
            }
        }

        public string AppVersion
        {
            get
            {
                var context = AndroidApp.Context;
                // Flags 0 asks for no optional package details, only the basic package info that
                // holds the version name.
                return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            }
        }
    }
}
