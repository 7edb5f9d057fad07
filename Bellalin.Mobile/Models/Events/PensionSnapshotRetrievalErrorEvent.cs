/*
 * Gives the snapshot status; an unset Error reads as Unknown, value 0.
 */
using Bellalin.Mobile.Models.Pension;

namespace Bellalin.Mobile.Models.Events
{
    public class PensionSnapshotRetrievalErrorEvent
    {
        public PensionSnapshotStatus Error { get; set; }
    }
}
