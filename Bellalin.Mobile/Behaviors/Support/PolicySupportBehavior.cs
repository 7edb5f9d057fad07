using System;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.Support
{
    /// <summary>
    /// Asks the insurer's API who to call about a policy (GET api/products/{number}/support): the
    /// policy's own line, or its provider's.
    /// </summary>
    public class PolicySupportBehavior : IPolicySupportBehavior
    {
        private readonly IHttpServiceClient _http;

        public PolicySupportBehavior(IHttpServiceClient http)
        {
            _http = http;
        }

        public async Task<Result<PolicySupportResult>> GetPolicySupportDetails(string policyNumber, CancellationToken cancellationToken)
        {
            var answer = await _http.GetAsync<PolicySupportResult>("api/products/" + Uri.EscapeDataString(policyNumber ?? string.Empty) + "/support", cancellationToken)
                                    .ConfigureAwait(false);
            return new Result<PolicySupportResult>(answer.ResultData, answer.Error);
        }
    }
}
