/*
 * Names the policy whose pension snapshot was retrieved successfully.
 */
namespace Bellalin.Mobile.Models.Events
{
    public class PensionSnapshotRetrievalSuccessEvent
    {
        public string PolicyNumber { get; set; }
    }
}
