namespace Bellalin.Mobile.Behaviors.AppUpdate
{
    /// <summary>
    /// Kept on the device between launches: how many start-ups have found an update pending
    /// since the user was last asked.
    /// </summary>
    public class AppUpdateState
    {
        public int LaunchesWithPendingUpdate { get; set; }
    }
}
