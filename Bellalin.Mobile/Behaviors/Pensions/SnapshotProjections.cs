namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The projected fund and yearly income at the selected retirement age shown by the snapshot's
    /// projection pages; null when the insurer made no projection.
    /// </summary>
    public class SnapshotProjections
    {
        public decimal? ProjectedFundValue { get; set; }

        public decimal? ProjectedAnnualIncome { get; set; }
    }
}
