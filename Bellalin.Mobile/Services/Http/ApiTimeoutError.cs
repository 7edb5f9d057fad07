using Bellalin.Mobile.Models.Results.Errors;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// The server did not answer within the configured time.
    /// </summary>
    public class ApiTimeoutError : ConnectionError
    {
        public ApiTimeoutError(string message) : base(message)
        {
        }
    }
}
