using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products.BellalinOnline
{
    /// <summary>
    /// A motor policy bought and managed online.
    /// </summary>
    public class BellalinOnlineMotorProduct : Product
    {
        public DateTime? StartDate { get; set; }

        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// The date of a change already booked to start later, if any.
        /// </summary>
        public DateTime? FutureChangeDate { get; set; }

        public bool AutomaticRenewal { get; set; }

        public bool IsInRenewal { get; set; }

        public decimal TotalAnnualPremium { get; set; }

        /// <summary>
        /// How the premium is paid, as the insurer names it (e.g. "Monthly", "Annually").
        /// </summary>
        public string PaymentFrequency { get; set; }

        public IList<BellalinOnlineVehicle> Vehicles { get; set; } = new List<BellalinOnlineVehicle>();

        /// <summary>
        /// The MyDrive telematics part of the policy; null when the policy has none.
        /// </summary>
        public MyDriveProduct MyDriveProduct { get; set; }
    }
}
