/*
 * Display values for one insured vehicle. Its identity, usage, mileage, cover and NCD are
 * preformatted strings, its drivers and cover items are string lists, and its excesses and tier
 * are product model types. MotorDisplayData holds a list of these.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;

namespace SolsaVia.Core.Models.DisplayData.ProductDetail
{
    public class VehicleDisplayData
    {
        public string Registration { get; set; }

        public string Description { get; set; }

        public string MainDriver { get; set; }

        public IList<string> AdditionalDrivers { get; set; }

        public string Usage { get; set; }

        public string OvernightLocation { get; set; }

        public string AnnualMileage { get; set; }

        public string CoverType { get; set; }

        public string Ncd { get; set; }

        public IList<Excess> Excesses { get; set; }

        public IList<string> AdditionalCoverItems { get; set; }

        public Tier Tier { get; set; }
    }
}
