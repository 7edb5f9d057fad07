/*
 * Wraps the status that a forgotten-password request ends with.
 */
namespace Bellalin.Mobile.Models.Authentication
{
    public class ForgottenPasswordResult
    {
        public ForgottenPasswordStatus Status { get; set; }
    }
}
