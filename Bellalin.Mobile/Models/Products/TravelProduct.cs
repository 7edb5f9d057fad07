namespace Bellalin.Mobile.Models.Products
{
    public class TravelProduct : RenewableInsuranceProduct
    {
        /// <summary>
        /// The insurer's cover name, e.g. "Europe" or "Worldwide".
        /// </summary>
        public string CoverType { get; set; }
    }
}
