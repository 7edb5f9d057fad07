/*
 * How often a payment recurs; None is the default zero value.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum Frequency
    {
        None,
        Weekly,
        Fortnightly,
        LunarMonthly,
        Monthly,
        Quarterly,
        Termly,
        HalfYearly,
        BiAnnually,
        Yearly
    }
}
