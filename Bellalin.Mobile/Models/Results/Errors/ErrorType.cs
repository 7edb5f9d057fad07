/*
 * Error categories as plain values; None is the default zero value.
 */
namespace Bellalin.Mobile.Models.Results.Errors
{
    public enum ErrorType
    {
        None,
        Connection,
        Expired,
        InvalidImplementation,
        InvalidResult
    }
}
