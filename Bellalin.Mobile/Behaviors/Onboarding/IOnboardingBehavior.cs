/*
 * General onboarding contract: biometric hardware presence, a completion check and marking
 * completion.
 */
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Onboarding
{
    public interface IOnboardingBehavior
    {
        bool IsBiometricHardwarePresent { get; }

        Task<bool> HasUserCompletedOnboarding();

        Task CompletedOnboarding();
    }
}
