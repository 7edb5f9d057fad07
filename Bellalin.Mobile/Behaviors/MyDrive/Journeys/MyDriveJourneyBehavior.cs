/*
 * Fetches the customer's recorded journeys through the shared HTTP client and hands back a list in
 * every case where the client returns an answer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.MyDrive.Journeys
{
    /// <summary>
    /// The customer's recorded journeys, newest first (api/mydrive/journeys); none when they
    /// cannot be had.
    /// </summary>
    public class MyDriveJourneyBehavior : IMyDriveJourneyBehavior
    {
        private readonly IHttpServiceClient _http;

        public MyDriveJourneyBehavior(IHttpServiceClient http)
        {
            _http = http;
        }

        public async Task<IList<Journey>> GetJourneys()
        {
            var answer = await _http.GetAsync<List<Journey>>("api/mydrive/journeys").ConfigureAwait(false);
            // A response with no ResultData becomes an empty list, so a failed request and a
            // customer with no journeys look the same to callers.
            return answer.ResultData ?? new List<Journey>();
        }
    }
}
