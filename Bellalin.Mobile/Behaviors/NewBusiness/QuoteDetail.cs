using Newtonsoft.Json;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// A saved new-business quote as listed on the Explore tab.
    /// </summary>
    public class QuoteDetail
    {
        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("type")]
        public QuoteType Type { get; set; }

        /// <summary>
        /// Annual premium in pounds.
        /// </summary>
        [JsonProperty("premium")]
        public decimal Premium { get; set; }
    }
}
