/*
 * Removes the signed-in user's locally held data. This covers twelve repository entries, a
 * secure-storage item, a session-data key and native cookies. Every step goes through
 * InvokeAndReportErrors, which logs an exception and reports it to the error tracker, then returns
 * normally. A failing step therefore never stops the later ones, and TearDownUser does not throw
 * for them. The repository removals are awaited one at a time in a fixed order. The last three
 * steps are called without await, after all removals have finished.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Components.Data.Secure;
using Bellalin.Mobile.Components.Http.Connection;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Configuration.Corporate;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.Models;
 
namespace SolsaVia.Core.Behaviors
{
	public class UserTeardownBehavior : IUserTeardownBehavior
	{
		/// <summary>
		/// Session data store key removed at the end of teardown.
		/// </summary>
		private const string PartyIdKey = "userMDM";

		/// <summary>
		/// Secure-storage item name deleted at the end of teardown, separate from the RefreshToken
		/// repository record removed earlier.
		/// </summary>
		private const string RefreshTokenItemName = "OAuthLoginServiceRefreshToken";

		private readonly IBasicRepository<CorporateConfiguration> _corporateConfigRepository;
		private readonly IBasicRepository<Customer> _customerRepository;
		private readonly IBasicRepository<SessionState> _sessionStateRepository;
		private readonly ISessionDataStore _sessionDataStore;
		private readonly INativeCookieHandler _nativeCookieHandler;
		private readonly IBasicRepository<RefreshToken> _refreshTokenRepository;
		private readonly IBasicRepository<AppUserActivity> _appUserActivityRepository;
		private readonly IBasicRepository<UserDecisions> _userDecisionRepository;
		private readonly IBasicRepository<AppUser> _appUserRepository;
		private readonly IBasicRepository<AppStartUpData> _appStartUpDataRepository;
		private readonly IBasicRepository<SnapshotEligiblePolicies> _snapshotEligiblePoliciesRepository;
		private readonly IBasicRepository<UserActivity> _userActivityRepository;
		private readonly IRepository<Message> _messageRepository;
		private readonly IRepository<MessageAction> _messageActionRepository;
		private readonly ISecureStorage _secureStorage;
		private readonly IDiagnosticsTracker _diagnosticsTracker;
		private readonly AppConfiguration _appConfiguration;


		public UserTeardownBehavior(
			IBasicRepository<CorporateConfiguration> corporateConfigRepository,
			IBasicRepository<Customer> customerRepository,
			IBasicRepository<SessionState> sessionStateRepository,
			ISessionDataStore sessionDataStore,
			INativeCookieHandler nativeCookieHandler,
			IBasicRepository<RefreshToken> refreshTokenRepository,
			IBasicRepository<AppUserActivity> appUserActivityRepository,
			IBasicRepository<UserDecisions> userDecisionRepository,
			IBasicRepository<AppUser> appUserRepository,
			IBasicRepository<AppStartUpData> appStartUpDataRepository,
			IBasicRepository<SnapshotEligiblePolicies> snapshotEligiblePoliciesRepository,
			IBasicRepository<UserActivity> userActivityRepository,
			IRepository<Message> messageRepository,
			IRepository<MessageAction> messageActionRepository,
			ISecureStorage secureStorage,
			IDiagnosticsTracker diagnosticsTracker,
			AppConfiguration appConfiguration)
		{
			_corporateConfigRepository = corporateConfigRepository;
			_customerRepository = customerRepository;
			_sessionStateRepository = sessionStateRepository;
			_sessionDataStore = sessionDataStore;
			_nativeCookieHandler = nativeCookieHandler;
			_refreshTokenRepository = refreshTokenRepository;
			_appUserActivityRepository = appUserActivityRepository;
			_userDecisionRepository = userDecisionRepository;
			_appUserRepository = appUserRepository;
			_appStartUpDataRepository = appStartUpDataRepository;
			_snapshotEligiblePoliciesRepository = snapshotEligiblePoliciesRepository;
			_userActivityRepository = userActivityRepository;
			_messageRepository = messageRepository;
			_messageActionRepository = messageActionRepository;
			_secureStorage = secureStorage;
			_diagnosticsTracker = diagnosticsTracker;
			_appConfiguration = appConfiguration;
		}

		public async Task TearDownUser()
		{
			await InvokeAndReportErrors(() => _corporateConfigRepository.Remove<CorporateConfiguration>());
			await InvokeAndReportErrors(() => _customerRepository.Remove<Customer>());
			await InvokeAndReportErrors(() => _sessionStateRepository.Remove<SessionState>());
			await InvokeAndReportErrors(() => _refreshTokenRepository.Remove<RefreshToken>());
			await InvokeAndReportErrors(() => _appUserActivityRepository.Remove<AppUserActivity>());
			// The type argument here is RegisteredUser, not the repository's own AppUser type.
			await InvokeAndReportErrors(() => _appUserRepository.Remove<RegisteredUser>());
			await InvokeAndReportErrors(() => _userDecisionRepository.Remove<UserDecisions>());
			await InvokeAndReportErrors(() => _userActivityRepository.Remove<UserActivity>());
			// Messages and message actions go through IRepository and use RemoveAll, unlike the
			// single-record Remove calls above.
			await InvokeAndReportErrors(() => _messageRepository.RemoveAll<Message>());
			await InvokeAndReportErrors(() => _messageActionRepository.RemoveAll<MessageAction>());
			await InvokeAndReportErrors(() => _appStartUpDataRepository.Remove<AppStartUpData>());
			await InvokeAndReportErrors(() => _snapshotEligiblePoliciesRepository.Remove<SnapshotEligiblePolicies>());

			// These three steps are not awaited, so they start only after every awaited removal
			// above has completed.
			InvokeAndReportErrors(() => _secureStorage.Delete(RefreshTokenItemName));
			InvokeAndReportErrors(() => _sessionDataStore.RemoveData(PartyIdKey));
			InvokeAndReportErrors(() => _nativeCookieHandler.DeleteCookies());
		}

		/// <summary>
		/// Synchronous overload: catches any exception thrown while the action runs, so teardown
		/// continues with the next step.
		/// </summary>
		private void InvokeAndReportErrors(Action action)
		{
			try
			{
				action.Invoke();
			}
			catch (Exception ex)
			{
				Logger.Log("Error during user teardown", ex);
				// The error tracker is fetched only when an exception occurs.
				var errorTracker = _diagnosticsTracker.GetErrorTracker();
				errorTracker.TrackError(ex);
			}
		}

		private async Task InvokeAndReportErrors(Func<Task> taskFunc)
		{
			try
			{
				// The await sits inside the try so that exceptions from the asynchronous part of
				// the task are caught. Without it, only exceptions thrown while creating the task
				// would be caught.
				await taskFunc.Invoke();
			}
			catch (Exception ex)
			{
				Logger.Log("Error during user teardown", ex);
				var errorTracker = _diagnosticsTracker.GetErrorTracker();
				errorTracker.TrackError(ex);
			}
		}
	}
}
