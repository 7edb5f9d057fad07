/*
 * Marks onboarding complete for whatever user is already stored, without creating one. It writes a
 * user activity record with login count 2 and an app user activity record with the
 * security-feature step done, then reads both back and throws BddShortcutException if either flag
 * is false.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using SolsaVia.Core.Models;
using Newtonsoft.Json.Linq;

namespace SolsaVia.Bdd.Support.Shortcuts
{
    [BddShortcut(ShortcutNames.OnboardedUser)]
    public class OnboardedUserShortcut : IBddShortcut
    {
        private IBasicRepository<UserActivity> _userActivityRepo;
        private IBasicRepository<AppUserActivity> _appUserActivityRepo;

        public async Task TakeShortcut(JObject data = null)
        {
            // Order matters: CompleteOnBoarding assigns both repository fields, so
            // ValidateShortcut would find them null if it ran first.
            await CompleteOnBoarding();
            await ValidateShortcut();
        }

        private async Task CompleteOnBoarding()
        {
            _userActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>();
            await _userActivityRepo.Update(new UserActivity
            {
                LoginCount = 2,
                OnboardingCompleted = true,
                NotificationsPermissionShown = true
            });
            _appUserActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUserActivity>>();
            await _appUserActivityRepo.Update(new AppUserActivity
            {
                SecurityFeatureOnboardingCompleted = true
            });
        }

        private async Task ValidateShortcut()
        {
            var userActivity = await _userActivityRepo.Get<UserActivity>();
            var appUserActivity = await _appUserActivityRepo.Get<AppUserActivity>();

            // Either flag being false fails the step, so both records written above must read back
            // as completed.
            if (!userActivity.OnboardingCompleted || !appUserActivity.SecurityFeatureOnboardingCompleted)
            {
                throw new BddShortcutException("Shortcut failed to complete onboarding");
            }
        }
    }
}
