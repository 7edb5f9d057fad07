/*
 * Response product data adding cover, excess and next monthly premium rows to the shared policy
 * number and state.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    [ExcludeFromCodeCoverage]
    public class ResponseDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem Cover { get; set; }

        public ProductDisplayDataItem Excess { get; set; }

        public ProductDisplayDataItem NextMonthlyPremium { get; set; }
    }
}
