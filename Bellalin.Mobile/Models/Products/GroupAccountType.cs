/*
 * Kinds of group account, with Unknown as the default zero value.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum GroupAccountType
    {
        Unknown,
        PensionScheme,
        InvestmentPlatform
    }
}
