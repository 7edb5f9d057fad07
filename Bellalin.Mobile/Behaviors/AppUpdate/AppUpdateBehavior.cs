using System.Threading.Tasks;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.AppStore;

namespace Bellalin.Mobile.Behaviors.AppUpdate
{
    /// <summary>
    /// Asks the store once per launch whether a newer version of the app exists, keeps the answer
    /// in UserActivity.UpdateAvailable (read by the start-up prompts) and counts the launches that
    /// found an update pending, so the user is asked only once the configured number has passed.
    /// </summary>
    public class AppUpdateBehavior : IAppUpdateBehavior
    {
        private readonly IAppStoreService _appStoreService;
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        private readonly IBasicRepository<AppUpdateState> _appUpdateStateRepository;

        private bool _checked;

        public AppUpdateBehavior(IAppStoreService appStoreService,
                                 IBasicRepository<UserActivity> userActivityRepository,
                                 IBasicRepository<AppUpdateState> appUpdateStateRepository)
        {
            _appStoreService = appStoreService;
            _userActivityRepository = userActivityRepository;
            _appUpdateStateRepository = appUpdateStateRepository;
        }

        public async Task CheckUpdateAvailable(MobileApp app)
        {
            // One question to the store per launch; ResetCheck (at logout) allows the next one.
            if (_checked)
            {
                return;
            }

            _checked = true;

            bool updateAvailable = _appStoreService.IsUpdateAvailable(app);

            var userActivity = await _userActivityRepository.Get<UserActivity>() ?? new UserActivity();
            userActivity.UpdateAvailable = updateAvailable;
            await _userActivityRepository.Update(userActivity);

            var state = await _appUpdateStateRepository.Get<AppUpdateState>() ?? new AppUpdateState();
            state.LaunchesWithPendingUpdate = updateAvailable ? state.LaunchesWithPendingUpdate + 1 : 0;
            await _appUpdateStateRepository.Update(state);
        }

        public async Task<UpdateCheckResult> ShouldPromptForUpdate(int launchesWithPendingUpdateLimit)
        {
            var userActivity = await _userActivityRepository.Get<UserActivity>();
            if (userActivity == null || !userActivity.UpdateAvailable)
            {
                return new UpdateCheckResult(false);
            }

            // The user is asked once the given number of launches has found the update pending;
            // the count then starts again, so a declined update is offered again later.
            var state = await _appUpdateStateRepository.Get<AppUpdateState>() ?? new AppUpdateState();
            bool prompt = state.LaunchesWithPendingUpdate >= launchesWithPendingUpdateLimit;
            if (prompt)
            {
                state.LaunchesWithPendingUpdate = 0;
                await _appUpdateStateRepository.Update(state);
            }

            return new UpdateCheckResult(prompt);
        }

        public void ResetCheck()
        {
            _checked = false;
        }
    }
}
