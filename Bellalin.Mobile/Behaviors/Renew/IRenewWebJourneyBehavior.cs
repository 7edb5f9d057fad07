using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Renew
{
    public interface IRenewWebJourneyBehavior
    {
        /// <summary>
        /// The signed-in renewal journey for a policy; null when none can be made.
        /// </summary>
        Task<Uri> GenerateRenewJourneyUri(string renewalPath, string securePolicyNumber, string campaignCode, string sourceCode);
    }
}
