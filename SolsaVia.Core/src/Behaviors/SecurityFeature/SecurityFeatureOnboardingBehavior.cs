/*
 * Decides whether the security-feature onboarding still needs to run, and records when it has
 * finished, using a flag on the stored app user activity record.
 * HasCompletedSecurityFeatureOnboarding reads the stored app user first and looks at the activity
 * record only when that user has a username. So the flag written by
 * CompleteSecurityFeatureOnboarding changes the answer only for a user with a username.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.Behaviors.SecurityFeature
{
    public class SecurityFeatureOnboardingBehavior : ISecurityFeatureOnboardingBehavior
    {
        private readonly IBasicRepository<AppUser> _appUserRepository;
        private readonly IBasicRepository<Models.AppUserActivity> _appUserActivityRepository;

        public SecurityFeatureOnboardingBehavior(IBasicRepository<AppUser> appUserRepository,
                                                 IBasicRepository<Models.AppUserActivity> appUserActivityRepository)
        {
            _appUserRepository = appUserRepository;
            _appUserActivityRepository = appUserActivityRepository;
        }

        public async Task<bool> HasCompletedSecurityFeatureOnboarding()
        {
            // Defaults to true, so a user with a null or empty username counts as done and never
            // gets the onboarding.
            bool hasCompletedOnboarding = true;
            AppUser appUser = await _appUserRepository.Get<AppUser>();

            if (appUser.Username.IsNotNullOrEmpty())
            {
                Models.AppUserActivity userActivity = await _appUserActivityRepository.Get<Models.AppUserActivity>();
                hasCompletedOnboarding = userActivity.SecurityFeatureOnboardingCompleted;
            }

            return hasCompletedOnboarding;
        }

        public async Task CompleteSecurityFeatureOnboarding()
        {
            Models.AppUserActivity userActivity = await _appUserActivityRepository.Get<Models.AppUserActivity>();

            userActivity.SecurityFeatureOnboardingCompleted = true;
            await _appUserActivityRepository.Update(userActivity);
        }
    }
}
