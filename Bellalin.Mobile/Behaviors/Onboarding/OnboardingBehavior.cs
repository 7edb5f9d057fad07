/*
 * Keeps the first-run onboarding flag on the stored UserActivity record and reports whether the
 * device has biometric hardware by asking the biometrics behaviour. HasUserCompletedOnboarding
 * reads the flag. CompletedOnboarding sets it, keeps the record's other fields, and creates a
 * fresh record when none is stored.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;

namespace Bellalin.Mobile.Behaviors.Onboarding
{
    /// <summary>
    /// Remembers whether the first-run onboarding carousel has been completed, in the stored
    /// UserActivity record.
    /// </summary>
    public class OnboardingBehavior : IOnboardingBehavior
    {
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        private readonly IBiometricsBehavior _biometricsBehavior;

        public OnboardingBehavior(IBasicRepository<UserActivity> userActivityRepository,
                                  IBiometricsBehavior biometricsBehavior)
        {
            _userActivityRepository = userActivityRepository;
            _biometricsBehavior = biometricsBehavior;
        }

        /// <summary>
        /// Read from the biometrics behaviour on each access; nothing is cached here.
        /// </summary>
        public bool IsBiometricHardwarePresent => _biometricsBehavior.IsBiometricHardwarePresent;

        public async Task<bool> HasUserCompletedOnboarding()
        {
            var userActivity = await _userActivityRepository.Get<UserActivity>();
            // With no stored record the result is false, the same as a record whose flag is unset.
            return userActivity != null && userActivity.OnboardingCompleted;
        }

        public async Task CompletedOnboarding()
        {
            // The rest of the stored record is kept; only the flag changes.
            var userActivity = await _userActivityRepository.Get<UserActivity>() ?? new UserActivity();
            userActivity.OnboardingCompleted = true;
            await _userActivityRepository.Update(userActivity);
        }
    }
}
