/*
 * Maps MyDrive activation onto the telematics service: status is read from api/mydrive/status,
 * while activation is a POST and deactivation a DELETE on api/mydrive/activation. Each call awaits
 * with ConfigureAwait(false) and reduces the answer to its error or a flag.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.MyDrive.Activation
{
    /// <summary>
    /// MyDrive on this device, as the insurer's telematics service registers it
    /// (api/mydrive/activation; the device is the one the session signed in on).
    /// </summary>
    public class MyDriveActivationBehavior : IMyDriveActivationBehavior
    {
        private readonly IHttpServiceClient _http;

        public MyDriveActivationBehavior(IHttpServiceClient http)
        {
            _http = http;
        }

        public async Task<bool> IsActivated()
        {
            var answer = await _http.GetAsync<MyDriveStatus>("api/mydrive/status").ConfigureAwait(false);
            // A failed request or an empty body both read as not activated, so callers cannot tell
            // an error from MyDrive being off.
            return answer.Error == null && answer.ResultData?.Activated == true;
        }

        public async Task<Result> Activate()
        {
            var answer = await _http.PostAsync<MyDriveStatus>("api/mydrive/activation", new { }).ConfigureAwait(false);
            return new Result(answer.Error);
        }

        public async Task<bool> Deactivate()
        {
            var answer = await _http.DeleteAsync<object>("api/mydrive/activation").ConfigureAwait(false);
            // The response body is ignored, and only the absence of an error counts as
            // confirmation.
            return answer.Error == null;
        }
    }
}
