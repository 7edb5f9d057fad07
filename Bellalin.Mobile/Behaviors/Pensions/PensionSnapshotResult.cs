/*
 * Holds a secure policy number together with its PensionSnapshot report.
 */
namespace Bellalin.Mobile.Behaviors.Pensions
{
    public class PensionSnapshotResult
    {
        public string SecurePolicyNumber { get; set; }

        public PensionSnapshot Report { get; set; }
    }
}
