/*
 * Travel product data adding cover, start date, end date and subscription number rows, plus a
 * nullable auto-renewal opt-in flag, to the shared policy fields.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    [ExcludeFromCodeCoverage]
    public class TravelDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem Cover { get; set; }

        public ProductDisplayDataItem StartDate { get; set; }

        public ProductDisplayDataItem EndDate { get; set; }

        public ProductDisplayDataItem SubscriptionNumber { get; set; }

        public bool? AutoRenewalOptIn { get; set; }
    }
}
