using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace SolsaVia.Core.Mappers
{
    /// <summary>
    /// Maps a Bellalin online motor product to its header display data.
    /// </summary>
    public interface IBellalinOnlineHeaderDisplayDataMapper
    {
        /// <summary>
        /// Creates the header display data for an Bellalin online motor product.
        /// </summary>
        BellalinOnlineMotorHeaderDisplayData GetDisplayData(Product bellalinOnlineMotorProduct);
    }
}
