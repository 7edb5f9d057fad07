/*
 * Unknown is 0, so an unset EligibilityType reads as Unknown.
 */
namespace Bellalin.Mobile.Models.Customer
{
    public enum EligibilityType
    {
        Unknown,
        Apl
    }
}
