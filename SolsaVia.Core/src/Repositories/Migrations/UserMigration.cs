/*
 * Moves the username from the User record onto the stored AppUser along with the device id, then
 * clears it from the User record.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Migrations;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.Services;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Repositories.Migrations
{
    public class UserMigration : IRepositoryMigration
    {
        private readonly IBasicRepository<AppUser> _appUserRepository;
        private readonly IUserService _userService;

        public UserMigration(IBasicRepository<AppUser> appUserRepository, IUserService userService)
        {
            _appUserRepository = appUserRepository;
            _userService = userService;
        }

        public async Task Migrate()
        {
            var user = await _userService.GetUser();
            // This runs only when a user exists and its Username has non-whitespace text. After a
            // successful run Username is null, so later calls do nothing.
            if (IsMigrationRequired(user))
            {
                var appUser = await _appUserRepository.Get<AppUser>();
                appUser.Username = user.Username;
                appUser.DeviceId = await _userService.GetUserDeviceId();
                // If the AppUser update fails, the User record keeps its username, so the next
                // Migrate call tries the move again.
                if (!await _appUserRepository.Update(appUser))
                {
                    return;
                }
                user.Username = null;
                await _userService.UpdateUser(user);
            }
        }

        private static bool IsMigrationRequired(User user)
        {
            return user != null && user.Username.IsNotNullOrWhitespace();
        }
    }
}
