namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// A pension's annual snapshot report. Projections are null when the insurer made none.
    /// </summary>
    public class Report
    {
        public SnapshotBasicInformation BasicInformation { get; set; } = new SnapshotBasicInformation();

        public SnapshotProjections Projections { get; set; }

        public bool IsTrustProduct { get; set; }
    }
}
