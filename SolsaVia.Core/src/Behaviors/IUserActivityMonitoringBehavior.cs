/*
 * Defines the kinds of user activity and a contract for reporting them. The contract also updates
 * app review prompt counters and acceptance, all asynchronously.
 */
using System.Threading.Tasks;

namespace SolsaVia.Core.Behaviors
{
    public enum UserActivityType
    {
        Unknown,
        AppLaunch,
        SuccessfulAccountSync,
        FailedAccountSync
    }

    public interface IUserActivityMonitoringBehavior
    {
        Task OnUserActivityChange(UserActivityType userActivityType);
        Task IncrementAppReviewPromptCount();
        Task ResetConsecutiveEventCounters();
        Task SetAppReviewPromptAccepted();
    }
}
