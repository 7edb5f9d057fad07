/*
 * Password is 0, so an unset method reads as Password.
 */
namespace Bellalin.Mobile.Models.Login
{
    public enum AuthenticationMethod
    {
        Password,
        FingerprintLogin,
        FingerprintGestureResponse
    }
}
