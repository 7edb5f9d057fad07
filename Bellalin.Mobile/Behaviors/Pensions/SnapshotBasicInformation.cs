namespace Bellalin.Mobile.Behaviors.Pensions
{
    public class SnapshotBasicInformation
    {
        /// <summary>
        /// The customer's selected retirement age; null when none is set.
        /// </summary>
        public int? RetirementAge { get; set; }
    }
}
