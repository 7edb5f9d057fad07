using Bellalin.Mobile.Models.Pension;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// The insurer's answer for one policy: the report, or why there is none (Status).
    /// </summary>
    public class PensionSnapshot
    {
        public PensionSnapshotStatus? Status { get; set; }

        public Report Report { get; set; }
    }
}
