/*
 * Error subtype; ToString prints its type name, then any message.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class AuthenticationError : Error
    {
        public AuthenticationError()
        {
        }

        public AuthenticationError(string message) : base(message)
        {
        }
    }
}
