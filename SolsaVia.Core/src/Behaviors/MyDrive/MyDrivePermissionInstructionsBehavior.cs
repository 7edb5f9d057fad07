/*
 * Supplies the text and step elements that guide a user through granting location and other
 * permissions needed by MyDrive, choosing wording by platform and OS major version from the device
 * info. The always-location instructions are built as a fixed list of image-and-text elements, all
 * created by one helper with the same style and image size, with an extra precise-location step on
 * Android 12 or later. The label of the background-location option comes from the option name
 * provider and is both inserted into a title and marked bold.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Permissions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Behaviors.MyDrive
{
    public class MyDrivePermissionInstructionsBehavior : IMyDrivePermissionInstructionsBehavior
    {
        private readonly IDeviceInfo _deviceInfo;
        private readonly ILocationOptionNameProvider _locationOptionNameProvider;

        public MyDrivePermissionInstructionsBehavior(IDeviceInfo deviceInfo, ILocationOptionNameProvider locationOptionNameProvider)
        {
            _deviceInfo = deviceInfo;
            _locationOptionNameProvider = locationOptionNameProvider;
        }

        private bool IsIos => _deviceInfo.Platform == Platform.iOS;

        /// <summary>
        /// True for version 12 or above on Android only; for example OsMajorVersion 11 gives false
        /// and 12 gives true.
        /// </summary>
        private bool IsAndroid12OrLater => _deviceInfo.Platform == Platform.Android && _deviceInfo.OsMajorVersion > 11;

        public IList<ElementViewModel> GetLocationAlwaysPermissionInstructionsElements()
        {
            var list = GetLocationSettingsElements();
            // iOS and Android 11 or earlier get three steps; Android 12 or later gets a fourth,
            // precise location, appended last.
            if (IsAndroid12OrLater)
            {
                list.Add(GetPreciseLocationElement());
            }
            return list;
        }

        public string GetLocationPermissionActionName()
        {
            // Any platform other than iOS receives the Droid wording.
            return IsIos
                ? MyDriveStrings.LocationPermissionActionNameTouch
                : MyDriveStrings.LocationPermissionActionNameDroid;
        }

        public string GetMissingPrerequisiteRequestText(MyDrivePrerequisite prerequisite)
        {
            switch (prerequisite)
            {
                case MyDrivePrerequisite.ActivityRecognitionPermission:
                    return MyDriveDashboardStrings.ActivityRecognitionPrerequisiteMissingInfo;
                case MyDrivePrerequisite.BatteryOptimization:
                    return MyDriveDashboardStrings.BatteryOptimizationPrerequisiteMissingInfo;
                // Both location prerequisites share the same text, chosen by platform and version
                // in GetLocationPermissionRequestText.
                case MyDrivePrerequisite.LocationAlwaysPermission:
                    return GetLocationPermissionRequestText();
                case MyDrivePrerequisite.LocationWhileUsingPermission:
                    return GetLocationPermissionRequestText();
                case MyDrivePrerequisite.MotionAndFitnessPermission:
                    return MyDriveDashboardStrings.MotionAndFitnessPrerequisiteMissingInfo;
                case MyDrivePrerequisite.NotificationsPermission:
                    return MyDriveDashboardStrings.NotificationsPrerequisiteMissingInfo;
                case MyDrivePrerequisite.PhoneState:
                    return MyDriveDashboardStrings.PhoneStatePrerequisiteMissingInfo;
                // Any prerequisite value not listed above throws NotSupportedException.
                default:
                    throw new System.NotSupportedException("Unknown prerequisite");
            }
        }

        private string GetLocationPermissionRequestText()
        {
            if (IsIos)
            {
                // Only major version 13 exactly gets the 13 text; every other iOS version,
                // including those below 13, gets the 14-plus text.
                return _deviceInfo.OsMajorVersion == 13
                    ? MyDriveDashboardStrings.LocationTouch13PrerequisiteMissingInfo
                    : MyDriveDashboardStrings.LocationTouch14PlusPrerequisiteMissingInfo;
            }

            // Reached for any platform other than iOS, unlike IsAndroid12OrLater which also checks
            // for Android; 12 or above selects the 12-plus text, and anything lower, such as 9,
            // the 10-and-11 text.
            return _deviceInfo.OsMajorVersion >= 12 ? MyDriveDashboardStrings.LocationDroid12PlusPrerequisiteMissingInfo : MyDriveDashboardStrings.LocationDroid10And11PrerequisiteMissingInfo;
        }

        /// <summary>
        /// Used on both platforms; the order is the order the steps are shown.
        /// </summary>
        private IList<ElementViewModel> GetLocationSettingsElements()
        {
            return new List<ElementViewModel>
            {
                GetGoToSettingsElement(),
                GetTapLocationElement(),
                GetChooseAlwaysElement()
            };
        }

        private ElementImageTextViewModel GetGoToSettingsElement()
        {
            var boldSections = new List<string> { MyDriveStrings.LocationSettingsTitleBoldSection };
            return GetElementInstance("icon_permission_cta", boldSections, MyDriveStrings.LocationSettingsTitle);
        }

        private ElementImageTextViewModel GetTapLocationElement()
        {
            var boldSections = new List<string> { MyDriveStrings.TapLocationTitleBoldSection };
            return GetElementInstance("icon_permission_location", boldSections, MyDriveStrings.TapLocationTitle);
        }

        private ElementImageTextViewModel GetChooseAlwaysElement()
        {
            // The same label is used as the format argument and as the bold section, so the bolded
            // text matches what was inserted into the title.
            var optionName = _locationOptionNameProvider.GetBackgroundPermissionOptionLabel();
            var title = string.Format(MyDriveStrings.ChooseAlwaysAndroidTitleFormat, optionName);
            var boldSection = new List<string> { optionName };
            return GetElementInstance("icon_permission_ticked", boldSection, title);
        }

        private ElementImageTextViewModel GetPreciseLocationElement()
        {
            var boldSections = new List<string> { MyDriveStrings.TurnOnPreciseLocationTitleBoldSection };
            return GetElementInstance("icon_permission_ticked", boldSections, MyDriveStrings.TurnOnPreciseLocationTitle);
        }

        private ElementImageTextViewModel GetElementInstance(string resourceName, IList<string> boldText, string text)
        {
            // Images are looked up by resource name; callers pass icon names such as
            // icon_permission_ticked, which the choose-always and precise-location steps share.
            var imageData = new ImageData(ImageSource.ResourceName, resourceName);

            return new ElementImageTextViewModel(imageData, text, ElementTextStyle.SubtitleBold, boldText, null, LeadingImageSize.Large);
        }
    }
}
