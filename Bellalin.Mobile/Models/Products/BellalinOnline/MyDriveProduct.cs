using System;

namespace Bellalin.Mobile.Models.Products.BellalinOnline
{
    public class MyDriveProduct
    {
        /// <summary>
        /// The last day driving counts towards the score used at renewal.
        /// </summary>
        public DateTime? MyDriveMileageCutoff { get; set; }

        public bool CanAcquireMyDriveScoreBeforeRenewal { get; set; }
    }
}
