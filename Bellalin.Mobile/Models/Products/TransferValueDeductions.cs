namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// Amounts taken off on transfer, as positive values.
    /// </summary>
    public class TransferValueDeductions
    {
        public decimal MarketValueReduction { get; set; }

        public decimal EarlyExitCharge { get; set; }

        public decimal MarketDepreciationDiscount { get; set; }

        public decimal AdviserCharge { get; set; }
    }
}
