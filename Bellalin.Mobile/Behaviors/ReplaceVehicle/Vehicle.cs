/*
 * Holds one vehicle returned by the registration lookup. The camel-case JSON names map the fields
 * of the reply, and the year of manufacture stays a string.
 */
using Newtonsoft.Json;

namespace Bellalin.Mobile.Behaviors.ReplaceVehicle
{
    /// <summary>
    /// A vehicle found by registration lookup.
    /// </summary>
    public class Vehicle
    {
        [JsonProperty("registrationNumber")]
        public string RegistrationNumber { get; set; }

        [JsonProperty("make")]
        public string Make { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("yearManufactured")]
        public string YearManufactured { get; set; }
    }
}
