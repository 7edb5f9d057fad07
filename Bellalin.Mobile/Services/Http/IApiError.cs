using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// An error answered by the server: { "Error": code, "Message": text, ...details }.
    /// </summary>
    public interface IApiError
    {
        int StatusCode { get; }

        /// <summary>
        /// The server's error code, e.g. "InvalidCredentials", "AccountLocked", "InvalidCode".
        /// </summary>
        string Code { get; }

        /// <summary>
        /// The whole error answer (extra details such as RemainingAttempts); may be null.
        /// </summary>
        JObject Body { get; }
    }
}
