using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Apps;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.AppStore;

namespace Bellalin.Mobile.Behaviors.AppReview
{
    /// <summary>
    /// Decides when to ask for a store review: while the user has been asked fewer than the
    /// configured number of times, has not yet agreed to review, and the app has had the configured
    /// run of successful account syncs and crash-free launches (the counters are kept in
    /// UserActivity by the app's activity monitoring). A configuration without these numbers
    /// (0) never asks.
    /// </summary>
    public class AppReviewBehavior : IAppReviewBehavior
    {
        private readonly AppReviewConfiguration _appReviewConfiguration;
        private readonly IBasicRepository<UserActivity> _userActivityRepository;
        private readonly IAppStoreService _appStoreService;

        public AppReviewBehavior(AppReviewConfiguration appReviewConfiguration,
                                 IBasicRepository<UserActivity> userActivityRepository,
                                 IAppStoreService appStoreService)
        {
            _appReviewConfiguration = appReviewConfiguration;
            _userActivityRepository = userActivityRepository;
            _appStoreService = appStoreService;
        }

        public int MaxReviewPrompts => _appReviewConfiguration?.MaxReviewPrompts ?? 0;

        private int MinimumConsecutiveAccountSyncs => _appReviewConfiguration?.MinimumConsecutiveAccountSyncs ?? 0;

        private int MinimumConsecutiveCrashFreeSessions => _appReviewConfiguration?.MinimumConsecutiveCrashFreeSessions ?? 0;

        public async Task<int> GetAppReviewPromptCount()
        {
            var userActivity = await _userActivityRepository.Get<UserActivity>();
            return userActivity?.AppReviewPromptCount ?? 0;
        }

        public async Task<bool> ShouldPromptForReviewAtStartup()
        {
            var userActivity = await _userActivityRepository.Get<UserActivity>();
            if (userActivity == null || userActivity.AppReviewPromptAccepted)
            {
                return false;
            }

            return userActivity.AppReviewPromptCount < MaxReviewPrompts
                   && userActivity.ConsecutiveAccountSyncCount >= MinimumConsecutiveAccountSyncs
                   && userActivity.ConsecutiveCrashFreeSessionCount >= MinimumConsecutiveCrashFreeSessions;
        }

        public void ReviewApp()
        {
            // The review is written on the app's page in the store.
            _appStoreService.StartAppStoreJourney(MobileApp.SolsaVia);
        }
    }
}
