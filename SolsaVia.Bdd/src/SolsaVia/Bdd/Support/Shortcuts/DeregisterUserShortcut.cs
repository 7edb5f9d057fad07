/*
 * Clears the stored user state for a test scenario by resolving three repositories from the app
 * container, removing the app user, user activity and app user activity records in turn, then
 * checking that no app user remains. The check looks only at the app user, so a leftover activity
 * record does not fail the shortcut.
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
    [BddShortcut(ShortcutNames.DeregisterUser)]
    public class DeregisterUserShortcut : IBddShortcut
    {
        private IBasicRepository<AppUser> _appUserRepo;
        private IBasicRepository<UserActivity> _userActivityRepo;
        private IBasicRepository<AppUserActivity> _appUserActivityRepo;

        /// <summary>
        /// The data argument is ignored; the repositories must be resolved here before
        /// ValidateShortcut runs, because it reads _appUserRepo.
        /// </summary>
        public async Task TakeShortcut(JObject data = null)
        {
            _appUserRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUser>>();
            _userActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<UserActivity>>();
            _appUserActivityRepo = AppContainerProxy.Instance.GetInstance<IBasicRepository<AppUserActivity>>();
            await _appUserRepo.Remove<AppUser>();
            await _userActivityRepo.Remove<UserActivity>();
            await _appUserActivityRepo.Remove<AppUserActivity>();

            await ValidateShortcut();
        }

        private async Task ValidateShortcut()
        {
            var userExists = await _appUserRepo.DoesExist<AppUser>();
            // If a user still exists the exception fails the scenario step.
            if (userExists)
            {
                throw new BddShortcutException("Shortcut failed to de-register user");
            }
        }
    }
}
