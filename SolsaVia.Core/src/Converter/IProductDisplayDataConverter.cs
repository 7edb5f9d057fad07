using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter
{
    /// <summary>
    /// Turns a product into the display data for its details view. The type parameters are
    /// contravariant and covariant, so a converter for a base product type can also serve a more
    /// specific one.
    /// </summary>
    public interface IProductDisplayDataConverter<in TProduct, out TDisplayData>
        where TProduct : Product where TDisplayData : ProductDisplayData
    {
        /// <summary>
        /// Get the display data for the details view of a product.
        /// </summary>
        /// <returns>The display data of the product.</returns>
        TDisplayData GetDetailsDisplayData(TProduct product);
    }
}
