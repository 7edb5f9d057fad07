using Bellalin.Mobile.Models.Results.Errors;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// A 5xx answer, or an answer that could not be read.
    /// </summary>
    public class ApiServerError : ServerError, IApiError
    {
        public ApiServerError(int statusCode, string code, string message, JObject body) : base(message)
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
