/*
 * Says which Bellalin online motor change a date applies to: adding a driver or changing car
 * details.
 */
namespace SolsaVia.Core.ViewModels.NavigationData
{
    public enum BellalinOnlineMotorChangeDateTypeEnum
    {
        AddDriver,
        ChangeCarDetails
    }
}
