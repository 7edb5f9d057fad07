/*
 * Sets up a user who has finished general onboarding but not the security-feature step. It saves a
 * fixed app user and a user activity record, then reads both back and throws BddShortcutException
 * if either is wrong. Unlike the registered-user shortcut, it never writes an AppUserActivity
 * record.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using Newtonsoft.Json.Linq;

namespace SolsaVia.Bdd.Support.Shortcuts
{
    [BddShortcut(ShortcutNames.NonSecurityOnboardedUser)]
    public class NonSecurityOnboardedUserShortcut : IBddShortcut
    {
        /// <summary>
        /// Fixed values; ValidateShortcut compares the stored Username with ShortcutUsername to
        /// confirm that the write took effect.
        /// </summary>
        private const string ShortcutUsername = "Shortcut User";
        private const string ShortcutPartyId = "Shortcut Party ID";

        private IBasicRepository<AppUser> _appUserRepo;
        private IBasicRepository<UserActivity> _userActivityRepo;

        
        /// <summary>
        /// Both repositories are resolved first because the create, onboarding and validation steps
        /// all use these fields; the data argument is unused.
        /// </summary>
        public async Task TakeShortcut(JObject data = null)
        {
            _appUserRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUser>>();
            _userActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>();
            await CreateSolsaViaAppUser();
            await CompleteOnBoarding();

            await ValidateShortcut();
        }


        private async Task CreateSolsaViaAppUser()
        {
            await _appUserRepo.Update(new AppUser
            {
                Username = ShortcutUsername,
                Id = 1,
                DeviceId = ShortcutPartyId
            });
        }

        private async Task CompleteOnBoarding()
        {
            await _userActivityRepo.Update(new UserActivity
            {
                LoginCount = 0,
                NotificationsPermissionShown = true,
                GeneralDataProtectionRegulationShown = true,
                OnboardingCompleted = true
            });
        }

        private async Task ValidateShortcut()
        {
            var user = await _appUserRepo.Get<AppUser>();
            var userActivity = await _userActivityRepo.Get<UserActivity>();

            // A missing user, or one whose name differs from the constant, means the user record
            // was not stored as written.
            if (user == null || user.Username != ShortcutUsername)
            {
                throw new BddShortcutException("Shortcut failed to create user");
            }

            // Only OnboardingCompleted is checked; the other activity flags written above are not
            // verified.
            if (!userActivity.OnboardingCompleted)
            {
                throw new BddShortcutException("Shortcut failed to complete onboarding");
            }
        }
    }
}
