/*
 * Contract for fetching a policy's support details asynchronously, as a cancellable Result that
 * can carry an error.
 */
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.Behaviors.Support
{
    public interface IPolicySupportBehavior
    {
        Task<Result<PolicySupportResult>> GetPolicySupportDetails(string policyNumber, CancellationToken cancellationToken);
    }
}
