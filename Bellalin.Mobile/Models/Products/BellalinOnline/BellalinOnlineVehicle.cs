/*
 * Holds one vehicle on a Bellalin Online policy: its registration, usage, overnight location,
 * mileage, excess and drivers. The additional drivers and additional covers are lists that start
 * empty rather than null, so callers can add to them at once.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products.BellalinOnline
{
    public class BellalinOnlineVehicle
    {
        public string Registration { get; set; }

        public string Description { get; set; }

        public string CoverTypeName { get; set; }

        public string VehicleUsage { get; set; }

        public string OvernightLocation { get; set; }

        public int AnnualMileage { get; set; }

        public BellalinOnlineExcess Excess { get; set; }

        public BellalinOnlineDriver MainDriver { get; set; }

        public IList<BellalinOnlineDriver> AdditionalDrivers { get; set; } = new List<BellalinOnlineDriver>();

        public IList<AdditionalCover> AdditionalCoverDetails { get; set; } = new List<AdditionalCover>();
    }
}
