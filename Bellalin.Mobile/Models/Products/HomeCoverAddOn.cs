using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// An add-on of a home cover (e.g. valuables away from home), with any items listed on it.
    /// </summary>
    public class HomeCoverAddOn
    {
        public string Description { get; set; }

        public decimal CoveredAmount { get; set; }

        public IList<SpecifiedItem> SpecifiedItems { get; set; } = new List<SpecifiedItem>();
    }
}
