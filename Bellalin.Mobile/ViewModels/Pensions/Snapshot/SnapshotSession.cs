namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    public class SnapshotSession
    {
        // The policy whose snapshot is being reviewed.
        public string SecurePolicyNumber { get; set; }
    }
}
