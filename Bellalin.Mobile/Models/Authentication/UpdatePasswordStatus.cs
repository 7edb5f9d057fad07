/*
 * Outcomes of a password update, including unauthorised and a locked account.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public enum UpdatePasswordStatus
    {
        AccountLocked,
        DeviceAccessBlocked,
        Failure,
        Success,
        Unauthorised
    }
}
