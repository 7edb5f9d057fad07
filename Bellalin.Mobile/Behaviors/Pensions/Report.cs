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
        public SnapshotContributions Contributions { get; set; }
        public SnapshotValuation Valuation { get; set; }
    }

    /// <summary>What was paid in over the report's period (Period names it, e.g. "Last 12 months").</summary>
    public class SnapshotContributions
    {
        public decimal Employee { get; set; }
        public decimal Employer { get; set; }
        public decimal TaxRelief { get; set; }
        public string Period { get; set; }
    }

    /// <summary>The pension's value at the start and at the end of the report's period.</summary>
    public class SnapshotValuation
    {
        public decimal StartValue { get; set; }
        public decimal EndValue { get; set; }
    }
}
