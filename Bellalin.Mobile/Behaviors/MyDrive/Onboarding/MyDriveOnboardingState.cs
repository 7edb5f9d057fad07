namespace Bellalin.Mobile.Behaviors.MyDrive.Onboarding
{
    /// <summary>
    /// Stored record of the driving-score onboarding.
    /// </summary>
    public class MyDriveOnboardingState
    {
        public bool IsCompleted { get; set; }
    }
}
