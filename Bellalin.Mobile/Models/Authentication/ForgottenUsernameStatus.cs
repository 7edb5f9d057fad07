/*
 * Outcomes of a forgotten-username lookup, including not found and a blocked device.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public enum ForgottenUsernameStatus
    {
        DeviceAccessBlocked,
        Failure,
        NotFound,
        PortcullisDetected,
        Success
    }
}
