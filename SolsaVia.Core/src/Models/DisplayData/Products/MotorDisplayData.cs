/*
 * Motor insurance data on top of the shared policy fields: cover type, car and registration,
 * premium, one VehicleDisplayData per vehicle and a nullable auto-renewal flag.
 */
using System.Collections.Generic;
using SolsaVia.Core.Models.DisplayData.ProductDetail;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    public class MotorDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem CoverType { get; set; }

        public ProductDisplayDataItem CarModelRegistration { get; set; }

        public ProductDisplayDataItem Premium { get; set; }

        public IList<VehicleDisplayData> VehicleDisplayData { get; set; }

        public bool? AutoRenewalOptIn { get; set; }
    }
}
