/*
 * Error subtype carrying only an optional message, set through the base constructor.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class UnknownError : Error
    {
        public UnknownError()
        {
        }

        public UnknownError(string message) : base(message)
        {
        }
    }
}
