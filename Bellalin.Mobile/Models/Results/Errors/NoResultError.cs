/*
 * Error subtype; the parameterless constructor leaves Message null.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public class NoResultError : Error
    {
        public NoResultError()
        {
        }

        public NoResultError(string message) : base(message)
        {
        }
    }
}
