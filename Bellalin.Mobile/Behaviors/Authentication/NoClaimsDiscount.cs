using Bellalin.Mobile.Models.Products;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Behaviors.Authentication
{
    /// <summary>
    /// A driver's no claims discount on a Bellalin Online motor policy.
    /// </summary>
    public class NoClaimsDiscount
    {
        [JsonProperty("type")]
        public NoClaimsDiscountType NoClaimsDiscountType { get; set; }

        [JsonProperty("years")]
        public int NumberOfYears { get; set; }
    }
}
