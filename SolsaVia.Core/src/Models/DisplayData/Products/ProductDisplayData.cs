/*
 * Base for the product display data types, carrying the policy number row and the data state.
 */
using Bellalin.Mobile.ViewModels.Support.Products;

namespace SolsaVia.Core.Models.DisplayData.Products
{
    public class ProductDisplayData
    {
        public ProductDisplayDataItem PolicyNumber { get; set; }

        public ProductDataState State { get; set; }
    }
}
