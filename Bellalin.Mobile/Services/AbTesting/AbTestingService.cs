using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Bellalin.Mobile.Services.AbTesting.Models;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Services.AbTesting
{
    /// <summary>
    /// Asks the A/B testing server (POST api/ab-testing, anonymously: groups are fetched at app
    /// start, before any sign-in) which group the activity at a location serves, sending the
    /// activity's parameters (additionalData).
    /// </summary>
    public class AbTestingService : BaseHttpService, IAbTestingService
    {
        private const string AbTestingPath = "api/ab-testing";

        public AbTestingService(IHttpServiceClient http) : base(http)
        {
        }

        public Task<ServiceResult<AbTestingData>> GetAbTestingData(string location, IDictionary<string, object> additionalData)
            => Http.SendAsync<AbTestingData>(HttpMethod.Post, AbTestingPath,
                new { Location = location, Parameters = additionalData ?? new Dictionary<string, object>() }, false);
    }
}
