// Stand-in of android.content.pm (host stand-in, plain): manifest enums, the package manager's
// permission answers and intent resolution over the app's [Activity]/[IntentFilter] attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
        FullSensor = 10,
        UserLandscape = 11,
        UserPortrait = 12,
        FullUser = 13,
        Locked = 14,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 0x1,
        Mnc = 0x2,
        Locale = 0x4,
        Touchscreen = 0x8,
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Navigation = 0x40,
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800,
        Density = 0x1000,
        LayoutDirection = 0x2000,
        FontScale = 0x40000000,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 0x1,
        MetaData = 0x80,
        MatchDefaultOnly = 0x10000,
    }

    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string DataDir { get; set; }
        public int TargetSdkVersion { get; set; } = 33;
        public Android.OS.Bundle MetaData { get; set; } = new Android.OS.Bundle();

        /// <summary>The app's label: [Application(Label)], else the MainLauncher's [Activity(Label)],
        /// else the package name.</summary>
        public string LoadLabel(PackageManager pm)
        {
            var type = Android.App.ActivityThread.FindApplicationType();
            var label = type == null ? null : System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ApplicationAttribute>(type, false)?.Label;
            if (string.IsNullOrEmpty(label))
            {
                var main = Android.App.ActivityThread.FindMainLauncher();
                label = main == null ? null : System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(main, false)?.Label;
            }
            return string.IsNullOrEmpty(label) ? PackageName : label;
        }
    }

    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
        public long LongVersionCode { get; set; }
        public ApplicationInfo ApplicationInfo { get; set; }
    }

    [Register("android/content/pm/ActivityInfo", DoNotGenerateAcw = true)]
    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public string TaskAffinity { get; set; }
        public ActivityInfoFlags Flags { get; set; }
        /// <summary>The managed activity class (stand-in addition).</summary>
        public Type Type { get; set; }
        /// <summary>The [Activity] attribute of the class, or null (stand-in addition).</summary>
        public Android.App.ActivityAttribute Attribute { get; set; }
    }

    [Flags]
    public enum ActivityInfoFlags
    {
        NoHistory = 0x80,
        ExcludeFromRecents = 0x20,
    }

    [Register("android/content/pm/ResolveInfo", DoNotGenerateAcw = true)]
    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureFingerprint = "android.hardware.fingerprint";
        public const string FeatureTelephony = "android.hardware.telephony";
        public const string FeatureCamera = "android.hardware.camera";

        internal static readonly PackageManager Instance = new PackageManager();
        static readonly Dictionary<string, Permission> permissions = new Dictionary<string, Permission>();
        static readonly HashSet<string> features = new HashSet<string> { FeatureFingerprint, FeatureTelephony, FeatureCamera };

        protected PackageManager()
        {
        }

        /// <summary>The runtime permissions a fresh install holds none of until the user grants
        /// them (MyDrive's: location, background location, activity recognition, phone state); any
        /// other permission is granted unless SetPermission says otherwise.</summary>
        public static readonly string[] RuntimePermissions =
        {
            "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_COARSE_LOCATION",
            "android.permission.ACCESS_BACKGROUND_LOCATION", "android.permission.ACTIVITY_RECOGNITION",
            "android.permission.READ_PHONE_STATE",
        };

        static PackageManager() => ResetPermissions();

        /// <summary>A fresh install: every runtime permission not granted, the others granted.</summary>
        public static void ResetPermissions()
        {
            lock (permissions)
            {
                permissions.Clear();
                foreach (var permission in RuntimePermissions)
                    permissions[permission] = Permission.Denied;
            }
        }

        /// <summary>Sets what CheckPermission answers for a permission (default: granted).</summary>
        public static void SetPermission(string permission, Permission state)
        {
            lock (permissions)
                permissions[permission] = state;
        }

        /// <summary>
        /// pkgName is ignored, and a permission missing from the table answers Granted, whereas
        /// Android answers Denied for any permission the package has not been granted.
        /// </summary>
        public virtual Permission CheckPermission(string permName, string pkgName)
        {
            lock (permissions)
                return permissions.TryGetValue(permName ?? string.Empty, out var state) ? state : Permission.Granted;
        }

        public static void SetSystemFeature(string name, bool present)
        {
            lock (features)
            {
                if (present)
                    features.Add(name);
                else
                    features.Remove(name);
            }
        }

        /// <summary>
        /// This answers from the static set above (fingerprint, telephony and camera until
        /// SetSystemFeature changes it), not from a device.
        /// </summary>
        public virtual bool HasSystemFeature(string name)
        {
            lock (features)
                return features.Contains(name);
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);

        /// <summary>
        /// Only the app's own package is known here, and any other name throws
        /// NameNotFoundException, as Android does for a package that is not installed. flags are
        /// ignored, so no activity list or meta-data is filled in.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Android.App.ActivityThread.PackageName)
                throw new NameNotFoundException(packageName);
            var version = Android.App.ActivityThread.AppAssembly?.GetName().Version ?? new Version(1, 0);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = Android.App.ActivityThread.VersionName ?? $"{version.Major}.{version.Minor}.{Math.Max(0, version.Build)}",
                VersionCode = Android.App.ActivityThread.VersionCode,
                LongVersionCode = Android.App.ActivityThread.VersionCode,
                ApplicationInfo = new ApplicationInfo { PackageName = packageName, DataDir = Android.App.ActivityThread.DataDirectory },
            };
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException()
            {
            }

            public NameNotFoundException(string name) : base(name)
            {
            }
        }

        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) =>
            packageName != Android.App.ActivityThread.PackageName ? throw new NameNotFoundException(packageName) : new ApplicationInfo { PackageName = packageName, DataDir = Android.App.ActivityThread.DataDirectory };

        /// <summary>The app activity that takes the intent (explicit component, or an intent filter
        /// that matches), or null.</summary>
        public virtual ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags)
        {
            var info = Android.App.ActivityThread.ResolveActivity(intent);
            return info == null ? null : new ResolveInfo { ActivityInfo = info };
        }

        /// <summary>
        /// This returns at most one match, the one ResolveActivity picks, whereas Android lists
        /// every activity that can take the intent. flags are ignored.
        /// </summary>
        public virtual IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var info = Android.App.ActivityThread.ResolveActivity(intent);
            return info == null ? new List<ResolveInfo>() : new List<ResolveInfo> { new ResolveInfo { ActivityInfo = info } };
        }

        /// <summary>
        /// packageName is ignored: the app's MainLauncher intent comes back for any name, where
        /// Android gives null for a package that is not installed.
        /// </summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            var main = Android.App.ActivityThread.FindMainLauncher();
            if (main == null)
                return null;
            return new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetClass(null, main).SetFlags(ActivityFlags.NewTask);
        }
    }
}
