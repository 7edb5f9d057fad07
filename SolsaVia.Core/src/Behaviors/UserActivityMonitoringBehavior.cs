/*
 * Keeps per-user counters in a stored UserActivity record: consecutive successful account syncs,
 * consecutive crash-free launches, and app review prompts. Each method loads the record, changes
 * it and writes it back with Update. Account sync results are recorded only while the loaded
 * SessionState has AccountSyncResultRecorded false; the first recorded success or failure sets
 * that flag.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Behaviors
{
	public class UserActivityMonitoringBehavior : IUserActivityMonitoringBehavior
	{
		private readonly IBasicRepository<UserActivity> _userActivityRepository;
		private readonly IBasicRepository<SessionState> _sessionStateRepository;
		private readonly ICrashTracker _crashTracker;

		public UserActivityMonitoringBehavior(IBasicRepository<UserActivity> userActivityRepository, IBasicRepository<SessionState> sessionStateRepository, ICrashTracker crashTracker)
		{
			_userActivityRepository = userActivityRepository;
			_sessionStateRepository = sessionStateRepository;
			_crashTracker = crashTracker;
		}

		/// <summary>
		/// AppLaunch drives the crash-free streak, sync results drive the sync streak, and any
		/// other value is only logged.
		/// </summary>
		public async Task OnUserActivityChange(UserActivityType userActivityType)
		{
			switch (userActivityType)
			{
				case UserActivityType.SuccessfulAccountSync:
					await OnSuccessfulAccountSync();
					break;
				case UserActivityType.FailedAccountSync:
					await OnFailedAccountSync();
					break;
				case UserActivityType.AppLaunch:
					await UpdateCrashFreeSessionCount();
					break;
				default:
					Logger.Log($"Unexpected user activity type {userActivityType}");
					break;
			}
		}

		public async Task IncrementAppReviewPromptCount()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			userActivity.AppReviewPromptCount++;

			await _userActivityRepository.Update(userActivity);
		}

		public async Task ResetConsecutiveEventCounters()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			// Clears both streaks but leaves the prompt count and the accepted flag unchanged.
			userActivity.ConsecutiveCrashFreeSessionCount = 0;
			userActivity.ConsecutiveAccountSyncCount = 0;

			await _userActivityRepository.Update(userActivity);
		}

		public async Task SetAppReviewPromptAccepted()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			userActivity.AppReviewPromptAccepted = true;

			await _userActivityRepository.Update(userActivity);
		}

		private async Task OnSuccessfulAccountSync()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			// Extends the streak by one, for example 3 becomes 4, unless a sync result was already
			// recorded for this session.
			await UpdateAccountSyncCount(userActivity.ConsecutiveAccountSyncCount + 1, userActivity);
		}

		private async Task OnFailedAccountSync()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			// A failed sync breaks the streak by resetting it to 0.
			await UpdateAccountSyncCount(0, userActivity);
		}

		private async Task UpdateAccountSyncCount(int count, UserActivity userActivity)
		{
			var sessionState = await _sessionStateRepository.Get<SessionState>();

			if (!sessionState.AccountSyncResultRecorded)
			{
				userActivity.ConsecutiveAccountSyncCount = count;
				await _userActivityRepository.Update(userActivity);
				// Setting the flag makes the check above skip any later call that receives this
				// same SessionState object.
				sessionState.AccountSyncResultRecorded = true;
			}
		}

		private async Task UpdateCrashFreeSessionCount()
		{
			var userActivity = await _userActivityRepository.Get<UserActivity>();

			// Only NotCrashed extends the streak, for example 5 becomes 6. Any other crash status
			// resets it to 0.
			var previousCrashStatus = await _crashTracker.GetPreviousSessionCrashStatus();

			if (previousCrashStatus == PreviousSessionCrashStatus.NotCrashed)
			{
				userActivity.ConsecutiveCrashFreeSessionCount++;
			}
			else
			{
				userActivity.ConsecutiveCrashFreeSessionCount = 0;
			}

			await _userActivityRepository.Update(userActivity);
		}
	}
}
