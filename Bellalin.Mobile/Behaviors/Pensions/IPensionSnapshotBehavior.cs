using System.Threading.Tasks;
using Bellalin.Mobile.Services;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    public interface IPensionSnapshotBehavior
    {
        /// <summary>
        /// The policy's snapshot report; a report fetched earlier in the session is reused unless
        /// forceRefreshData is set.
        /// </summary>
        Task<ServiceResult<PensionSnapshotResult>> GetSnapshotReport(string securePolicyNumber, bool forceRefreshData);

        /// <summary>
        /// The policies whose snapshot was retrieved in this session; null before the first sync.
        /// </summary>
        Task<SnapshotEligiblePolicies> GetSnapshotEligiblePolicies();
    }
}
