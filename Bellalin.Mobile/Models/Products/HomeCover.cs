using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// The buildings or contents part of a home policy.
    /// </summary>
    public class HomeCover
    {
        public HomeCoverType CoverType { get; set; }

        public decimal CoveredAmount { get; set; }

        public IList<Excess> Excesses { get; set; } = new List<Excess>();

        public IList<HomeCoverAddOn> CoverAddOn { get; set; } = new List<HomeCoverAddOn>();

        /// <summary>
        /// How the no-claims discount is covered, as the insurer names it.
        /// </summary>
        public string NcdCoverType { get; set; }

        public string NcdYearType { get; set; }
    }
}
