namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    /// <summary>
    /// The driving milestones a MyDrive customer works towards: a distance in miles and a number
    /// of days.
    /// </summary>
    public class MyDriveConfiguration
    {
        public int MilestoneMiles { get; set; }

        public int MilestoneDays { get; set; }
    }
}
