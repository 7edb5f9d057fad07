/*
 * Amounts added to a pension's transfer value: final bonus, loyalty bonus and carry-forward
 * allowance.
 */
namespace Bellalin.Mobile.Models.Products
{
    public class TransferValueAdditions
    {
        public decimal FinalBonus { get; set; }

        public decimal CarryForwardAllowance { get; set; }

        public decimal LoyaltyBonus { get; set; }
    }
}
