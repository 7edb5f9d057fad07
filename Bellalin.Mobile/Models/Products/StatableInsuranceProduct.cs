namespace Bellalin.Mobile.Models.Products
{
    /// <summary>
    /// An insurance product whose automatic renewal choice is recorded; null while the customer
    /// has made none.
    /// </summary>
    public class StatableInsuranceProduct : InsuranceProduct
    {
        public bool? AutoRenewalOptIn { get; set; }

        /// <summary>
        /// The insurer's state code for a policy with an outstanding query (a PolicyValidityState
        /// name such as "PendingANewQuote" or "ErrorInStart"); null or empty when there is none.
        /// </summary>
        public string StateCode { get; set; }
    }
}
