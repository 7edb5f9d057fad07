/*
 * A named excess, pairing its description with its decimal amount.
 */
namespace Bellalin.Mobile.Models.Products
{
    public class Excess
    {
        public string Description { get; set; }

        public decimal Amount { get; set; }
    }
}
