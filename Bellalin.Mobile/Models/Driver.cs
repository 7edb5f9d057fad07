using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.Models
{
    /// <summary>
    /// A person named on a motor policy; Id matches <see cref="DriverRole.DriverId"/>.
    /// </summary>
    public class Driver
    {
        public string Id { get; set; }

        public PersonName Name { get; set; }
    }
}
