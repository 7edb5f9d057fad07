/*
 * Inactive is 0, so an unset status reads as Inactive.
 */
namespace Bellalin.Mobile.Models.Customer
{
    public enum ValueAddedServiceStatus
    {
        Inactive,
        Active
    }
}
