/*
 * Keeps the driving-score onboarding flag as a single MyDriveOnboardingState record in the
 * injected repository. Setting it writes a record with IsCompleted true, resetting removes the
 * record, and reading treats a missing record as not completed.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.Behaviors.MyDrive.Onboarding
{
    /// <summary>
    /// Whether the customer went through the driving-score onboarding, kept on the device.
    /// </summary>
    public class MyDriveOnboardingBehavior : IMyDriveOnboardingBehavior
    {
        private readonly IBasicRepository<MyDriveOnboardingState> _repository;

        public MyDriveOnboardingBehavior(IBasicRepository<MyDriveOnboardingState> repository)
        {
            _repository = repository;
        }

        public async Task<bool> HasUserCompletedOnboarding()
        {
            var state = await _repository.Get<MyDriveOnboardingState>();
            // No stored record, as after ResetOnboarding, reads as false.
            return state != null && state.IsCompleted;
        }

        public async Task SetOnboardingCompleted()
        {
            await _repository.Update(new MyDriveOnboardingState { IsCompleted = true });
        }

        public async Task ResetOnboarding()
        {
            await _repository.Remove<MyDriveOnboardingState>();
        }
    }
}
