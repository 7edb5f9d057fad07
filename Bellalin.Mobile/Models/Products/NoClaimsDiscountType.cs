/*
 * Whether a no-claims discount is protected; None is the default.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum NoClaimsDiscountType
    {
        None,
        Protected,
        Unprotected
    }
}
