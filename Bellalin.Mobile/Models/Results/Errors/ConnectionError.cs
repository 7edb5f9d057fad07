/*
 * Error subtype with no extra data; only its type sets it apart.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class ConnectionError : Error
    {
        public ConnectionError()
        {
        }

        public ConnectionError(string message) : base(message)
        {
        }
    }
}
