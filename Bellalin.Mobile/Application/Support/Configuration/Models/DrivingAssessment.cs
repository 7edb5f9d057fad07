namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    /// <summary>
    /// The driving done so far towards the MyDrive milestones.
    /// </summary>
    public class DrivingAssessment
    {
        /// <summary>
        /// Miles driven.
        /// </summary>
        public double Distance { get; set; }
    }
}
