/*
 * Carries one registration error; a new event's Error defaults to AccountLocked.
 */
namespace Bellalin.Mobile.Models.User
{
    public class UserRegistrationErrorEvent
    {
        public UserRegistrationError Error { get; set; }
    }
}
