namespace Bellalin.Mobile.Behaviors.MyDrive.Prerequisites
{
    /// <summary>
    /// Told whether a requested MyDrive prerequisite (a permission or setting) was granted.
    /// </summary>
    public interface IMyDrivePrerequisiteResultListener
    {
        void OnRequestResult(bool granted);
    }
}
