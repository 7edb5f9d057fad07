using System;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// Life, critical illness or health protection cover.
    /// </summary>
    public class ProtectionProduct : Product
    {
        public ProtectionType ProtectionType { get; set; }

        public ProtectionCoverType CoverType { get; set; }

        public decimal? SumAssured { get; set; }

        public RegularPremium Premium { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
