namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// Something MyDrive needs from the device before it can record journeys. Several names are
    /// used for the same prerequisite by different screens, so they share one value.
    /// </summary>
    public enum MyDrivePrerequisite
    {
        None = 0,
        NoPrerequisite = None,

        ActivityRecognitionPermission = 1,
        ActivityRecognition = ActivityRecognitionPermission,
        ActivityPermissions = ActivityRecognitionPermission,

        BatteryOptimization = 2,
        BatteryOptimisation = BatteryOptimization,

        LocationWhileUsingPermission = 3,
        LocationPermission = LocationWhileUsingPermission,
        LocationPermissions = LocationWhileUsingPermission,

        LocationAlwaysPermission = 4,
        LocationAlwaysPermissions = LocationAlwaysPermission,

        MotionAndFitnessPermission = 5,
        FitnessTracking = MotionAndFitnessPermission,
        FitnessTrackingPermission = MotionAndFitnessPermission,

        NotificationsPermission = 6,
        NotificationPermission = NotificationsPermission,

        PhoneState = 7,
        PhoneStatePermission = PhoneState
    }
}
