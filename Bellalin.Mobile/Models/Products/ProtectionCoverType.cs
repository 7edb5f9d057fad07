/*
 * Whether protection cover stays level or decreases; Unknown is the default.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum ProtectionCoverType
    {
        Unknown,
        Level,
        Decreasing
    }
}
