using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Interpreters;
using Bellalin.Mobile.Models.Events;

namespace SolsaVia.Core.Analytics.Interpreters
{
    /// <summary>
    /// Reports a snapshot retrieval that failed in the service layer (no answer, bad answer), as
    /// opposed to PensionSnapshotRetrievalErrorEvent, where the server answered with a snapshot
    /// status.
    /// </summary>
    public class PensionSnapshotRetrievalServiceErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<PensionSnapshotRetrievalServiceErrorEvent>
    {
        private const string SnapshotRetrievalServiceErrorTag = "snapshot_retrieval_service_error";
        private const string ErrorContextDataKey = "error";

        protected override AnalyticsTag InterpretEvent(PensionSnapshotRetrievalServiceErrorEvent toInterpret)
        {
            return new AnalyticsTag
            {
                Name = SnapshotRetrievalServiceErrorTag,
                ContextData = new Dictionary<string, object>
                {
                    { ErrorContextDataKey, toInterpret.Error }
                }
            };
        }
    }
}
