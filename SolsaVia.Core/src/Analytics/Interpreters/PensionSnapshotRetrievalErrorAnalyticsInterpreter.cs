/*
 * Turns pension snapshot retrieval error events into analytics tags by looking up the event's
 * status in a fixed table. Statuses the table lacks yield no tag.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Interpreters;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Pension;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.Analytics.Interpreters
{
    public class PensionSnapshotRetrievalErrorAnalyticsInterpreter : BaseAnalyticsInterpreter<PensionSnapshotRetrievalErrorEvent>
    {
        protected override AnalyticsTag InterpretEvent(PensionSnapshotRetrievalErrorEvent toInterpret)
        {
            AnalyticsTag analyticsTag = null;

            // A status missing from the table leaves the tag null, so nothing is reported for that
            // event.
            if (TagDictionary.TryGetValue(toInterpret.Error, out var tagName))
            {
                analyticsTag = new AnalyticsTag { Name = tagName };
            }

            return analyticsTag;
        }

        /// <summary>
        /// Static and read-only, so every instance shares one lookup from four statuses to their
        /// tag names.
        /// </summary>
        private static readonly IDictionary<PensionSnapshotStatus, string> TagDictionary = new Dictionary<PensionSnapshotStatus, string>
        {
            { PensionSnapshotStatus.NotFound, SnapshotTags.NotFoundTag },
            { PensionSnapshotStatus.Ineligible, SnapshotTags.IneligibleTag },
            { PensionSnapshotStatus.OutsideValidityPeriod, SnapshotTags.OutsideValidityPeriodTag },
            { PensionSnapshotStatus.Unknown, SnapshotTags.UnknownErrorTag }
        };
    }
}
