/*
 * Carries which login error occurred, as a LoginProcessError value.
 */
namespace Bellalin.Mobile.Models.Login
{
    public class LoginProcessErrorEvent
    {
        public LoginProcessError Error { get; set; }
    }
}
