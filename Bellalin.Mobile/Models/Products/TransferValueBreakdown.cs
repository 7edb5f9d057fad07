namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// What the pension would pay out on transfer, and the additions and deductions behind it.
    /// </summary>
    public class TransferValueBreakdown
    {
        public decimal? TransferValue { get; set; }

        public TransferValueAdditions Additions { get; set; }

        public TransferValueDeductions Deductions { get; set; }
    }
}
