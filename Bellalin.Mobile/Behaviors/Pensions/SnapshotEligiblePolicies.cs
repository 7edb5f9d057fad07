using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The pension policies (secure policy numbers) whose snapshot report was retrieved in this
    /// session, as compiled by PensionSnapshotBackgroundBehavior; cleared on logout.
    /// </summary>
    public class SnapshotEligiblePolicies
    {
        [JsonProperty("policiesEligibleForSnapshot")]
        public IList<string> PoliciesEligibleForSnapshot { get; set; } = new List<string>();
    }
}
