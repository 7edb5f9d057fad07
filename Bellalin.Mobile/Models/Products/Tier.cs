/*
 * Policy tiers, with Unknown as the default zero value.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum Tier
    {
        Unknown,
        Tier1,
        Tier2,
        Tier3
    }
}
