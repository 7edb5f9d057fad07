/*
 * A renewable home policy holding its overall cover type, the individual covers and add-ons as
 * lists that start empty, the insured address and the scheme variant.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Products
{
    public class HomeProduct : RenewableInsuranceProduct
    {
        public HomeCoverType CoverType { get; set; }

        public IList<HomeCover> Covers { get; set; } = new List<HomeCover>();

        public IList<HomeCoverAddOn> AddOns { get; set; } = new List<HomeCoverAddOn>();

        public Address RiskAddress { get; set; }

        /// <summary>
        /// The insurer's scheme variant id, e.g. "359".
        /// </summary>
        public string SchemeVariant { get; set; }
    }
}
