namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A single valuable listed on a home policy.
    /// </summary>
    public class SpecifiedItem
    {
        public string Description { get; set; }

        public decimal Value { get; set; }
    }
}
