namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    /// <summary>
    /// Progress towards the MyDrive milestones (MyDriveConfiguration) as shown on the overview.
    /// </summary>
    public class OverviewDrivingJourneyAssessment
    {
        public DrivingAssessment DrivingAssessment { get; set; }

        public int TotalDaysCompleted { get; set; }

        public CompletionState CompletionState { get; set; }
    }
}
