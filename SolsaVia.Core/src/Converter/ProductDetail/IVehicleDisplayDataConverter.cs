using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using SolsaVia.Core.Models.DisplayData.ProductDetail;
using SolsaVia.Core.Models.DisplayData.Products;

namespace SolsaVia.Core.Converter.ProductDetail
{
    /// <summary>
    /// Vehicle Display Data converter
    /// </summary>
    public interface IVehicleDisplayDataConverter
    {
        /// <summary>
        /// Convert Motor product to a list of <see cref="VehicleDisplayData"/> classes
        /// </summary>
        /// <param name="product">Motor product</param>
        /// <returns>A list of <see cref="VehicleDisplayData"/> instances</returns>
        IList<VehicleDisplayData> Convert(MotorProduct product);

        /// <summary>
        /// Convert Motor product to a list of <see cref="VehicleDisplayData"/> classes for a specific vehicle
        /// </summary>
        /// <param name="product">Motor product</param>
        /// <param name="vehicleRegistration">Vehicle registration number</param>
        /// <returns>A <see cref="VehicleDisplayData"/> instances</returns>
        VehicleDisplayData ConvertForVehicle(MotorProduct product, string vehicleRegistration);
    }
}
