// Stand-in of the app store (Google Play) on this phone (plain stand-in, not an Android API: the store
// can't be had here): the version code it offers of each package. It offers nothing newer than what
// is installed unless told to: the host runner's `store version N` plays the store's part, or a test
// calls Offer.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public static class AppStore
    {
        static readonly Dictionary<string, long> offered = new Dictionary<string, long>();

        /// <summary>The store now offers this version code of the package.</summary>
        public static void Offer(string packageName, long versionCode)
        {
            lock (offered)
                offered[packageName] = versionCode;
        }

        /// <summary>Whether the store offers a newer version of the package than the one installed
        /// (its manifest's versionCode, as the package manager gives it).</summary>
        public static bool IsUpdateAvailable(Context context, string packageName)
        {
            lock (offered)
                return offered.TryGetValue(packageName, out var versionCode)
                    && versionCode > context.PackageManager.GetPackageInfo(packageName, 0).LongVersionCode;
        }
    }
}
