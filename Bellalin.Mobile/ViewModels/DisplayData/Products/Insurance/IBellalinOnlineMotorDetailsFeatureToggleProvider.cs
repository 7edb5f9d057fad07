/*
 * Reports whether the online motor details feature is switched on.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.Products.Insurance
{
    public interface IBellalinOnlineMotorDetailsFeatureToggleProvider
    {
        bool BellalinOnlineMotorDetailsEnabled { get; }
    }
}
