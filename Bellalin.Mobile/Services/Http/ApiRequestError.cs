using Bellalin.Mobile.Models.Results;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// Another 4xx answer (bad request, not found, conflict, too many requests...).
    /// </summary>
    public class ApiRequestError : Error, IApiError
    {
        public ApiRequestError(int statusCode, string code, string message, JObject body) : base(message)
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
