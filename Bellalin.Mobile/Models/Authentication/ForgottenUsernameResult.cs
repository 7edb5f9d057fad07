/*
 * The status of a forgotten-username lookup, with the username it found.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public class ForgottenUsernameResult
    {
        public ForgottenUsernameStatus Status { get; set; }

        public string FoundUsername { get; set; }
    }
}
