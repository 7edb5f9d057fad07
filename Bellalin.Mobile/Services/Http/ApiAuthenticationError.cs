using Bellalin.Mobile.Models.Results.Errors;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// 401/403: not signed in, the session ended, wrong credentials or code, account locked.
    /// </summary>
    public class ApiAuthenticationError : AuthenticationError, IApiError
    {
        public ApiAuthenticationError(int statusCode, string code, string message, JObject body) : base(message)
        {
            StatusCode = statusCode;
            Code = code;
            Body = body;
        }

        public int StatusCode { get; }

        public string Code { get; }

        public JObject Body { get; }
    }
}
