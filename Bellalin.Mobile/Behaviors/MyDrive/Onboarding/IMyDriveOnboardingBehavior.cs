/*
 * Contract for reading, setting and clearing whether the driving-score onboarding has been
 * completed.
 */
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.MyDrive.Onboarding
{
    public interface IMyDriveOnboardingBehavior
    {
        Task<bool> HasUserCompletedOnboarding();

        Task SetOnboardingCompleted();

        Task ResetOnboarding();
    }
}
