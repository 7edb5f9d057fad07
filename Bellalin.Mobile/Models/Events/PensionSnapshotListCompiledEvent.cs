/*
 * Reports how many pension snapshots were offered, zero when unset.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class PensionSnapshotListCompiledEvent
    {
        public int NumberOfSnapshotsOffered { get; set; }
    }
}
