/*
 * A single read-only flag, EligibleForGuidanceCall, that callers query; no method here changes it.
 */
namespace Bellalin.Mobile.Behaviors.Pensions
{
    public interface IPensionGuidanceCallEligibilityChecker
    {
        bool EligibleForGuidanceCall { get; }
    }
}
