/*
 * Error subtype; with no message, ToString gives just its type name.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class ServerError : Error
    {
        public ServerError()
        {
        }

        public ServerError(string message) : base(message)
        {
        }
    }
}
