/*
 * Protection product data: sum assured, premium, cover and end date, each as a title/value row,
 * added to the shared policy fields.
 */
namespace SolsaVia.Core.Models.DisplayData.Products
{
    public class ProtectionDisplayData : ProductDisplayData
    {
        public ProductDisplayDataItem SumAssured { get; set; }

        public ProductDisplayDataItem Premium { get; set; }

        public ProductDisplayDataItem Cover { get; set; }

        public ProductDisplayDataItem EndDate { get; set; }
    }
}
