namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// A home emergency (home repair) response policy.
    /// </summary>
    public class ResponseProduct : InsuranceProduct
    {
        public string CoverType { get; set; }

        public decimal? Excess { get; set; }

        public RegularPremium Premium { get; set; }
    }
}
