/*
 * Creates a fixed app user and onboarding records for a scenario, with the user activity
 * optionally supplied as JSON in data. It keeps the chosen activity in a field, resolves three
 * repositories, writes the user, the activity and an app user activity with the security-feature
 * step done, then reads all three back and throws BddShortcutException on any mismatch.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Testing.Bdd.Shortcut;
using SolsaVia.Core.Models;
using Newtonsoft.Json.Linq;

namespace SolsaVia.Bdd.Support.Shortcuts
{
    [BddShortcut(ShortcutNames.RegisteredUser)]
    public class RegisteredUserShortcut : IBddShortcut
    {
        private IBasicRepository<AppUser> _appUserRepo;
        private IBasicRepository<UserActivity> _userActivityRepo;
        private IBasicRepository<AppUserActivity> _appUserActivityRepo;
        private UserActivity _desiredUserActivity;

        public async Task TakeShortcut(JObject data = null)
        {
            // With data, JSON properties map onto UserActivity by name:
            // {"LoginCount":3,"OnboardingCompleted":true} stores login count 3 and passes
            // validation, while JSON that leaves OnboardingCompleted false makes ValidateShortcut
            // throw.
            if (data != null)
            {
                _desiredUserActivity = data.ToObject<UserActivity>();
            }
            else
            {
                // Without data, the default activity matches the one written by the non-security
                // onboarded shortcut.
                _desiredUserActivity = new UserActivity
                {
                    LoginCount = 0,
                    NotificationsPermissionShown = true,
                    GeneralDataProtectionRegulationShown = true,
                    OnboardingCompleted = true
                };
            }

            _appUserRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUser>>();
            _userActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>();
            _appUserActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUserActivity>>();
            await CreateSolsaViaAppUser();
            await CompleteOnBoarding();

            await ValidateShortcut();
        }

        /// <summary>
        /// Same fixed values as the non-security shortcut; ValidateShortcut checks the stored
        /// Username against ShortcutUsername.
        /// </summary>
        private const string ShortcutUsername = "Shortcut User";
        private const string ShortcutPartyId = "Shortcut Party ID";
        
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
            // Writes the activity chosen in TakeShortcut, so this must run after
            // _desiredUserActivity has been set.
            await _userActivityRepo.Update(_desiredUserActivity);

            await _appUserActivityRepo.Update(new AppUserActivity
            {
                SecurityFeatureOnboardingCompleted = true
            });
        }

        private async Task ValidateShortcut()
        {
            var user = await _appUserRepo.Get<AppUser>();
            var userActivity = await _userActivityRepo.Get<UserActivity>();
            var appUserActivity = await _appUserActivityRepo.Get<AppUserActivity>();

            if (user == null || user.Username != ShortcutUsername)
            {
                throw new BddShortcutException("Shortcut failed to create user");
            }

            // SecurityFeatureOnboardingCompleted is written as true above, so a failure here
            // usually traces to OnboardingCompleted in the supplied data.
            if (!userActivity.OnboardingCompleted || !appUserActivity.SecurityFeatureOnboardingCompleted)
            {
                throw new BddShortcutException("Shortcut failed to complete onboarding");
            }
        }
    }
}
