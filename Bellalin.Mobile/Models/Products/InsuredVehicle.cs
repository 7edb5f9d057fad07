/*
 * Describes one vehicle on a motor policy: its identifiers, cover type, tier, usage, garaging,
 * mileage and no-claims years. Its excesses and add-on descriptions are lists that start empty.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    public class InsuredVehicle
    {
        public string VehicleId { get; set; }

        public string Registration { get; set; }

        public string Description { get; set; }

        public MotorCoverType CoverType { get; set; }

        public Tier Tier { get; set; }

        public string Usage { get; set; }

        public string GaragingLocation { get; set; }

        /// <summary>
        /// Held as a string, unlike the int AnnualMileage of BellalinOnlineVehicle, so nothing here
        /// parses it.
        /// </summary>
        public string Mileage { get; set; }

        public int YearsOfNcd { get; set; }

        /// <summary>
        /// How the no-claims discount is covered, e.g. "Protected".
        /// </summary>
        public string NcdCover { get; set; }

        public List<Excess> Excesses { get; set; } = new List<Excess>();

        public IList<string> AddOnCoverDescriptions { get; set; } = new List<string>();
    }
}
