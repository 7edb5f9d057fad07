/*
 * Serves snapshot reports from an in-memory dictionary guarded by a lock and falls back to the
 * pension service through the overridable FetchSnapshotReport. GetSnapshotReport checks the
 * dictionary only when not forced, fetches outside the lock, and stores the answer only if it has
 * no error and contains a report. ClearCache empties the dictionary and runs on
 * LogoutSuccessEvent. The eligible policy list is read straight from the repository that the
 * background sync writes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Caches each policy's snapshot report for the session (successful answers only) and reads
    /// the eligible policies compiled by PensionSnapshotBackgroundBehavior. The cache is dropped on
    /// logout.
    /// </summary>
    public class PensionSnapshotBehavior : IPensionSnapshotBehavior, IDisposable
    {
        private readonly IBasicRepository<SnapshotEligiblePolicies> _eligiblePoliciesRepository;
        private readonly IDictionary<string, ServiceResult<PensionSnapshotResult>> _cache = new Dictionary<string, ServiceResult<PensionSnapshotResult>>();
        private readonly object _lock = new object();
        private readonly IDisposable _logoutSubscription;
        private readonly IPensionService _pensionService;

        public PensionSnapshotBehavior(IBasicRepository<SnapshotEligiblePolicies> eligiblePoliciesRepository, IEventBus eventBus, IPensionService pensionService)
        {
            _eligiblePoliciesRepository = eligiblePoliciesRepository;
            _pensionService = pensionService;
            _logoutSubscription = eventBus?.Connect<LogoutSuccessEvent>(_ => ClearCache());
        }

        public async Task<ServiceResult<PensionSnapshotResult>> GetSnapshotReport(string securePolicyNumber, bool forceRefreshData)
        {
            // A null number shares a cache key with an empty number.
            var key = securePolicyNumber ?? string.Empty;
            if (!forceRefreshData)
            {
                lock (_lock)
                {
                    if (_cache.TryGetValue(key, out var cached))
                        return cached;
                }
            }

            // Fetched outside the lock; with ConfigureAwait(false) the rest of the method may run
            // on a thread-pool thread, which the lock allows for.
            var result = await FetchSnapshotReport(securePolicyNumber).ConfigureAwait(false);
            // Errors and status-only answers are not cached, so the next unforced call asks the
            // service again.
            if (result != null && result.Error == null && result.ResultData?.Report?.Report != null)
            {
                lock (_lock)
                {
                    _cache[key] = result;
                }
            }

            return result;
        }

        public Task<SnapshotEligiblePolicies> GetSnapshotEligiblePolicies() => _eligiblePoliciesRepository.Get<SnapshotEligiblePolicies>();

        /// <summary>
        /// Only the logout subscription is released; the cache stays as it is.
        /// </summary>
        public void Dispose() => _logoutSubscription?.Dispose();

        protected virtual Task<ServiceResult<PensionSnapshotResult>> FetchSnapshotReport(string securePolicyNumber) =>
            _pensionService.GetSnapshot(securePolicyNumber);

        private void ClearCache()
        {
            lock (_lock)
            {
                _cache.Clear();
            }
        }
    }
}
