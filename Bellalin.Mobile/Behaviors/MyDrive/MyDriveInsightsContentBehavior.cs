/*
 * Fetches the driving insights over HTTP and repackages the reply as a Result.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.MyDrive
{
    /// <summary>
    /// The driving tips the insurer holds for the customer (api/mydrive/insights).
    /// </summary>
    public class MyDriveInsightsContentBehavior : IMyDriveInsightsContentBehavior
    {
        private readonly IHttpServiceClient _http;

        public MyDriveInsightsContentBehavior(IHttpServiceClient http)
        {
            _http = http;
        }

        public async Task<Result<DrivingInsights>> GetInsights()
        {
            var answer = await _http.GetAsync<DrivingInsights>("api/mydrive/insights").ConfigureAwait(false);
            // Data and error pass through unchecked, so callers must test Error themselves; no
            // fallback content is supplied.
            return new Result<DrivingInsights>(answer.ResultData, answer.Error);
        }
    }
}
