/*
 * Turns each PensionSnapshotRetrievalSuccessEvent into an analytics tag named
 * snapshot_retrieval_success. Its context data holds the event's policy number under
 * policy_number.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Interpreters;
using Bellalin.Mobile.Models.Events;

namespace SolsaVia.Core.Analytics.Interpreters
{
    /// <summary>
    /// Reports each pension snapshot the background sync retrieved, with the policy it belongs to.
    /// </summary>
    public class PensionSnapshotRetrievalSuccessAnalyticsInterpreter : BaseAnalyticsInterpreter<PensionSnapshotRetrievalSuccessEvent>
    {
        /// <summary>
        /// The tag name and key are what the analytics side receives; changing either changes the
        /// name the data is recorded under.
        /// </summary>
        private const string SnapshotRetrievalSuccessTag = "snapshot_retrieval_success";
        private const string PolicyNumberContextDataKey = "policy_number";

        protected override AnalyticsTag InterpretEvent(PensionSnapshotRetrievalSuccessEvent toInterpret)
        {
            // A fresh tag and dictionary are built for each event, so calls share no state; a null
            // PolicyNumber is stored as a null value.
            return new AnalyticsTag
            {
                Name = SnapshotRetrievalSuccessTag,
                ContextData = new Dictionary<string, object>
                {
                    { PolicyNumberContextDataKey, toInterpret.PolicyNumber }
                }
            };
        }
    }
}
