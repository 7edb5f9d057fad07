namespace Bellalin.Mobile.Models.PlatformAccount
{
    /// <summary>
    /// A wrapper (pension, ISA, ...) inside a platform account; ProductGroup names its kind.
    /// </summary>
    public class SubAccount
    {
        public string AccountNumber { get; set; }

        public string SecureAccountNumber { get; set; }

        public string DisplayName { get; set; }

        public string ProductGroup { get; set; }

        public decimal? Valuation { get; set; }
    }
}
