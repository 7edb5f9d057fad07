using System.Collections.Generic;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// The replace-vehicle journey in progress: the vehicles found for the new registration, the
    /// one chosen, and the insurer's quote for the change. DateOfChange is a short date string.
    /// </summary>
    public class ReplaceVehicleQuote
    {
        public string PolicyNumber { get; set; }

        public string QuoteSequenceNumber { get; set; }

        public string CurrentRegistrationNumber { get; set; }

        public IList<Vehicle> ReturnedVehicles { get; set; } = new List<Vehicle>();

        public InsuredVehicle QuotedVehicle { get; set; }

        public string ValueOfVehicle { get; set; }

        public string DateOfChange { get; set; }

        public decimal CurrentPremium { get; set; }

        public decimal NewPremium { get; set; }

        /// <summary>
        /// New premium minus current premium; negative when the premium goes down.
        /// </summary>
        public decimal ChangeInPremium { get; set; }

        public string CurrentInstallment { get; set; }

        public string NewInstallment { get; set; }

        /// <summary>
        /// The policy as it would be after the change.
        /// </summary>
        public MotorProduct NewMotorProduct { get; set; }
    }
}
