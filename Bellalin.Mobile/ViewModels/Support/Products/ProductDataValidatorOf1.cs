using System.Linq;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// How complete a product's data is: no product is Invalid; a product whose details were not
    /// fetched (only the customer's summary of it) is ApiError; an insurance policy without its
    /// term (start and end of cover), or a motor policy without a vehicle, is Partial.
    /// </summary>
    public class ProductDataValidator<TProduct> : IProductDataValidator<TProduct> where TProduct : Product
    {
        public ProductDataState GetDataState(TProduct product)
        {
            if (product == null)
                return ProductDataState.Invalid;
            if (!product.IsLoadingCompleted)
                return ProductDataState.ApiError;
            if (product is InsuranceProduct insurance && (!insurance.StartDate.HasValue || !insurance.LastDateOfCover.HasValue))
                return ProductDataState.Partial;
            if (product is MotorProduct motor && !motor.InsuredVehicles.Any())
                return ProductDataState.Partial;
            return ProductDataState.ValidData;
        }
    }
}
