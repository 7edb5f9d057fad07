using System;

namespace Bellalin.Mobile.Models.MyDrive
{
    /// <summary>
    /// The customer's MyDrive as the server holds it: whether this device records their journeys,
    /// and since when they have been in MyDrive.
    /// </summary>
    public class MyDriveStatus
    {
        public bool Activated { get; set; }

        public DateTime? ActivatedOn { get; set; }
    }
}
