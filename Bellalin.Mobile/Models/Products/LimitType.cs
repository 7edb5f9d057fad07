/*
 * Kinds of limit on a policy; Unknown is the default zero value.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum LimitType
    {
        Unknown,
        Excess,
        OutPatient
    }
}
