/*
 * Works out which MyDrive prerequisite is still missing by walking a fixed priority order and
 * testing each one against the live system, and asks for one through DroidPermissionRequester.
 * Nothing is cached: every query re-reads the granted permissions or the PowerManager, so the
 * answers follow whatever the user changed meanwhile. A request reports back through the listener.
 * For the battery setting, the result is re-checked after its screen closes rather than taken from
 * the screen. When nothing is missing, the queries yield the enum's default value.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using Bellalin.Mobile.Components.Permissions.Droid;
using Bellalin.Mobile.Models.MyDrive;
using MvvmCross.Platforms.Android;

namespace Bellalin.Mobile.Behaviors.MyDrive.Prerequisites.Droid
{
    /// <summary>
    /// What MyDrive needs from an Android phone to record journeys, most important first: location
    /// while the app is used, location all the time, activity recognition, the phone's state (calls
    /// while driving) and no battery optimisation. Each is asked for in the system's own dialog.
    /// </summary>
    public class DroidMyDrivePrerequisiteBehavior : IMyDrivePrerequisiteBehavior
    {
        private const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        private const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        private const string AccessBackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";
        private const string ActivityRecognition = "android.permission.ACTIVITY_RECOGNITION";
        private const string ReadPhoneState = "android.permission.READ_PHONE_STATE";

        /// <summary>
        /// Position is priority, and the highest-priority query returns the first missing entry.
        /// Given LocationAlwaysPermission, the next-prerequisite query skips up to and including it
        /// and tests only ActivityRecognitionPermission, PhoneState and BatteryOptimization. A
        /// value not in this array leaves nothing to test.
        /// </summary>
        private static readonly MyDrivePrerequisite[] Order =
        {
            MyDrivePrerequisite.LocationWhileUsingPermission,
            MyDrivePrerequisite.LocationAlwaysPermission,
            MyDrivePrerequisite.ActivityRecognitionPermission,
            MyDrivePrerequisite.PhoneState,
            MyDrivePrerequisite.BatteryOptimization
        };

        public Task<MyDrivePrerequisite> GetHighestPriorityPrerequisite() =>
            Task.FromResult(Order.FirstOrDefault(IsMissing));

        /// <summary>
        /// Only those after the given one are looked at, so one the user refused is not asked again
        /// in the same run through the screens.
        /// </summary>
        public Task<MyDrivePrerequisite> GetNextPrerequisite(MyDrivePrerequisite currentPrerequisite) =>
            Task.FromResult(Order.SkipWhile(p => p != currentPrerequisite).Skip(1).FirstOrDefault(IsMissing));

        public void RequestPrerequisite(MyDrivePrerequisite prerequisite, IMyDrivePrerequisiteResultListener listener)
        {
            var activity = CurrentActivity;
            // Battery optimisation is a system settings screen, not a permission. The callback
            // therefore ignores what the screen returns and reports true only if IsMissing now
            // finds the exemption in place.
            if (prerequisite == MyDrivePrerequisite.BatteryOptimization)
            {
                var intent = new Intent(Settings.ActionRequestIgnoreBatteryOptimizations,
                    Android.Net.Uri.Parse("package:" + Context.PackageName));
                DroidPermissionRequester.RequestSetting(activity, intent, _ => listener?.OnRequestResult(!IsMissing(prerequisite)));
                return;
            }

            // The listener may be null; the grant result is passed through unchanged.
            DroidPermissionRequester.RequestPermissions(activity, PermissionsOf(prerequisite), granted => listener?.OnRequestResult(granted));
        }

        private static Context Context => Android.App.Application.Context;

        /// <summary>
        /// MvvmCross's top activity when it is registered and has one, else Xamarin.Essentials'
        /// current activity.
        /// </summary>
        private static Activity CurrentActivity =>
            global::MvvmCross.Mvx.IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) && top.Activity != null
                ? top.Activity
                : Xamarin.Essentials.Platform.CurrentActivity;

        /// <summary>
        /// Runtime permission names per prerequisite; BatteryOptimization and any unlisted value
        /// get an empty array.
        /// </summary>
        private static string[] PermissionsOf(MyDrivePrerequisite prerequisite)
        {
            switch (prerequisite)
            {
                case MyDrivePrerequisite.LocationWhileUsingPermission:
                    return new[] { AccessFineLocation, AccessCoarseLocation };
                case MyDrivePrerequisite.LocationAlwaysPermission:
                    return new[] { AccessBackgroundLocation };
                case MyDrivePrerequisite.ActivityRecognitionPermission:
                    return new[] { ActivityRecognition };
                case MyDrivePrerequisite.PhoneState:
                    return new[] { ReadPhoneState };
                default:
                    return new string[0];
            }
        }

        private static bool IsMissing(MyDrivePrerequisite prerequisite)
        {
            if (prerequisite == MyDrivePrerequisite.BatteryOptimization)
            {
                // If the PowerManager cannot be obtained, the exemption counts as met.
                var power = (PowerManager)Context.GetSystemService(Android.Content.Context.PowerService);
                return power != null && !power.IsIgnoringBatteryOptimizations(Context.PackageName);
            }

            // Activity recognition and background location are runtime permissions from Android 10.
            if ((prerequisite == MyDrivePrerequisite.ActivityRecognitionPermission || prerequisite == MyDrivePrerequisite.LocationAlwaysPermission)
                && Build.VERSION.SdkInt < BuildVersionCodes.Q)
            {
                // On older versions these count as met, so the flow skips them.
                return false;
            }

            // Missing when any listed permission is not granted, so fine location denied with
            // coarse granted still counts as missing. An empty list means there is nothing to
            // grant, which gives false.
            return PermissionsOf(prerequisite).Any(p => ContextCompat.CheckSelfPermission(Context, p) != Permission.Granted);
        }
    }
}
