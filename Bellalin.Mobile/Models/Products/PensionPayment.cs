namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A regular contribution into a pension.
    /// </summary>
    public class PensionPayment
    {
        public PensionPaymentType PaymentType { get; set; }

        public decimal GrossAmount { get; set; }

        public Frequency PaymentFrequency { get; set; }

        public bool HasTaxRelief { get; set; }

        public decimal TaxRelief { get; set; }

        /// <summary>
        /// How the contribution rises each year, as the insurer describes it.
        /// </summary>
        public string Indexation { get; set; }
    }
}
