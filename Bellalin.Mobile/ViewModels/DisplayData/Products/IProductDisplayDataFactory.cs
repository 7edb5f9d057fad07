using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.Products
{
    /// <summary>
    /// Cards of the stored customer's products and accounts.
    /// </summary>
    public interface IProductDisplayDataFactory
    {
        IList<CardDisplayData> GetDisplayData();

        IList<CardDisplayData> GetWorkplaceDisplayData();

        /// <summary>
        /// The card of the product or account whose secure number is tag, or null.
        /// </summary>
        CardDisplayData GetDisplayData(string tag);

        CardDisplayData GetUnsupportedProductsMessageDisplayData();
    }
}
