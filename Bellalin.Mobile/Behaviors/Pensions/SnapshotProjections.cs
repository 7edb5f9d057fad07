namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The projected fund and income at retirement shown by the snapshot's projection pages; their
    /// figures are read by the snapshot pages (job 61).
    /// </summary>
    public class SnapshotProjections
    {
    }
}
