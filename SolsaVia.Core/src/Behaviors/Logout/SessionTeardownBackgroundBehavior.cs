/*
 * Clears locally held session data when a logout is announced. Once attached to the event bus, it
 * handles each LogoutSuccessEvent by removing the stored corporate configuration, customer,
 * session state, refresh token and snapshot-eligible policies one after another, then removing the
 * party id entry from the session data store, purging the service result cache and deleting native
 * cookies. Every step is wrapped so that an exception is logged and sent to the error tracker
 * instead of stopping the remaining steps.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Components.Http.Connection;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Cache;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Configuration.Corporate;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.Models;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.Error;

namespace SolsaVia.Core.Behaviors.Logout
{
    public class SessionTeardownBackgroundBehavior : IBackgroundBehavior
    {
        /// <summary>
        /// Key of the session data store entry removed on logout.
        /// </summary>
        private const string PartyIdKey = "userMDM";

        private readonly IBasicRepository<CorporateConfiguration> _corporateConfigRepository;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IBasicRepository<SessionState> _sessionStateRepository;
        private readonly IBasicRepository<SnapshotEligiblePolicies> _snapshotEligiblePoliciesRepository;
        private readonly IServiceResultCache _serviceResultCache;
        private readonly ISessionDataStore _sessionDataStore;
        private readonly INativeCookieHandler _nativeCookieHandler;
        private readonly IBasicRepository<RefreshToken> _refreshTokenRepository;
        private readonly IDiagnosticsTracker _diagnosticsTracker;

        public SessionTeardownBackgroundBehavior(
            IBasicRepository<CorporateConfiguration> corporateConfigRepository,
            IBasicRepository<Customer> customerRepository,
            IBasicRepository<SessionState> sessionStateRepository,
            IBasicRepository<SnapshotEligiblePolicies> snapshotEligiblePoliciesRepository,
            IServiceResultCache serviceResultCache,
            ISessionDataStore sessionDataStore,
            INativeCookieHandler nativeCookieHandler,
            IBasicRepository<RefreshToken> refreshTokenRepository,
            IDiagnosticsTracker diagnosticsTracker)
        {
            _corporateConfigRepository = corporateConfigRepository;
            _customerRepository = customerRepository;
            _sessionStateRepository = sessionStateRepository;
            _snapshotEligiblePoliciesRepository = snapshotEligiblePoliciesRepository;
            _serviceResultCache = serviceResultCache;
            _sessionDataStore = sessionDataStore;
            _nativeCookieHandler = nativeCookieHandler;
            _refreshTokenRepository = refreshTokenRepository;
            _diagnosticsTracker = diagnosticsTracker;
        }

        public void AttachToBus(IEventBus eventBus, Action<IBackgroundBehavior> onDetach)
        {
            // Registers the teardown handler for LogoutSuccessEvent, which LogoutBehavior
            // publishes at the start of a logout.
            eventBus.ConnectAsyncSequence<LogoutSuccessEvent>(OnLogoutSuccessEvent);
        }

        private async Task OnLogoutSuccessEvent(LogoutSuccessEvent logoutSuccessEvent)
        {
            // Each repository removal is awaited before the next starts, so they run strictly in
            // order; a failure in one is reported and the next still runs.
            await InvokeAndReportErrors(() => _corporateConfigRepository.Remove<CorporateConfiguration>());
            await InvokeAndReportErrors(() => _customerRepository.Remove<Customer>());
            await InvokeAndReportErrors(() => _sessionStateRepository.Remove<SessionState>());
            await InvokeAndReportErrors(() => _refreshTokenRepository.Remove<RefreshToken>());
            await InvokeAndReportErrors(() => _snapshotEligiblePoliciesRepository.Remove<SnapshotEligiblePolicies>());
            // These three steps start only after all five repository removals have finished.
            InvokeAndReportErrors(() => _sessionDataStore.RemoveData(PartyIdKey));
            InvokeAndReportErrors(() => _serviceResultCache.Purge());
            InvokeAndReportErrors(() => _nativeCookieHandler.DeleteCookies());
        }

        /// <summary>
        /// Runs a synchronous step, catching any exception it throws so that teardown continues;
        /// the exception is logged with the message "Error during logout" and passed to the error
        /// tracker obtained from the diagnostics tracker.
        /// </summary>
        public void InvokeAndReportErrors(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Log("Error during logout", ex);
                IErrorTracker errorTracker = _diagnosticsTracker.GetErrorTracker();
                errorTracker.TrackError(ex);
            }
        }

        /// <summary>
        /// Async counterpart: awaiting inside the try means exceptions from the returned task, not
        /// just from starting it, are caught and reported the same way.
        /// </summary>
        public async Task InvokeAndReportErrors(Func<Task> taskFunc)
        {
            try
            {
                await taskFunc.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Log("Error during logout", ex);
                IErrorTracker errorTracker = _diagnosticsTracker.GetErrorTracker();
                errorTracker.TrackError(ex);
            }
        }

    }
}
