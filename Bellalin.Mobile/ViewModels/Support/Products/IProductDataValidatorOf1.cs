namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// Decides how complete a product's data is for its screens.
    /// </summary>
    public interface IProductDataValidator<in TProduct>
    {
        ProductDataState GetDataState(TProduct product);
    }
}
