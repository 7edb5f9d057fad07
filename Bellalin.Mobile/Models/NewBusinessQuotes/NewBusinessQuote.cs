namespace Bellalin.Mobile.Models.NewBusinessQuotes
{
    /// <summary>
    /// A quote the customer saved for a new policy. PolicyStartDate is as the insurer shows it.
    /// </summary>
    public class NewBusinessQuote
    {
        public string QuoteReference { get; set; }

        public string PolicyStartDate { get; set; }

        public decimal? AnnualPremium { get; set; }
    }
}
