/*
 * How a forgotten-password request can end, from success to locked or blocked.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public enum ForgottenPasswordStatus
    {
        AccountLocked,
        DeviceAccessBlocked,
        Failed,
        PortcullisDetected,
        Success,
        TooManyResetRequests
    }
}
