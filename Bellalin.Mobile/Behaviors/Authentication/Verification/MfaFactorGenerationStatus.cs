/*
 * Whether a one-time code was sent, refused as too soon, or failed.
 */
namespace Bellalin.Mobile.Behaviors.Authentication.Verification
{
    public enum MfaFactorGenerationStatus
    {
        Success,
        QuietWindowActive,
        Failed
    }
}
