/*
 * Kinds of protection cover, with Unknown as the default zero value.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum ProtectionType
    {
        Unknown,
        LifeCover,
        LifeOnly,
        CriticalIllness,
        Health,
        JustHealth
    }
}
