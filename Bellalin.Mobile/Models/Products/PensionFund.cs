/*
 * One fund in a pension: its name, optional value, unit price and units held.
 */
namespace Bellalin.Mobile.Models.Products
{
    public class PensionFund
    {
        public string Name { get; set; }

        public decimal? Value { get; set; }

        public decimal UnitPrice { get; set; }

        public decimal Units { get; set; }
    }
}
