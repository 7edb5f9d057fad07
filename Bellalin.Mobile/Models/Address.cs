/*
 * A postal address held as plain settable strings. Nothing is validated, so any line may be null
 * or empty.
 */
namespace Bellalin.Mobile.Models
{
    public class Address
    {
        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string Town { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Postcode { get; set; }

        public string Country { get; set; }
    }
}
