/*
 * Motor cover levels; None and Unknown are separate values, and None is the default.
 */
namespace Bellalin.Mobile.Models.Products
{
    public enum MotorCoverType
    {
        None,
        Unknown,
        Comprehensive,
        ThirdPartyFireAndTheft
    }
}
