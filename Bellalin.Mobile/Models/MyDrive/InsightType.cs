/*
 * None is 0 and the default; Unknown is a separate value, 1.
 */
namespace Bellalin.Mobile.Models.MyDrive
{
    public enum InsightType
    {
        None,
        Unknown,
        Acceleration,
        Braking,
        Cornering,
        Speed,
        PhoneDistraction
    }
}
