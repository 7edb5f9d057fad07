/*
 * Builds one card from no input; its content comes entirely from the implementation.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IUnsupportedProductsMessageDisplayDataMapper
    {
        CardDisplayData GetDisplayData();
    }
}
