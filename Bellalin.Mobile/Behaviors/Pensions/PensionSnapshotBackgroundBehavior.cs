/*
 * Builds the session's list of pension policies that have a snapshot, in three steps. First it
 * selects the customer's pensions that have a secure policy number and match a whitelisted
 * provider. Then it fetches each one's report with the cache bypassed, and finally it stores the
 * secure numbers that came back with a report. Policies are fetched one after another, each
 * outcome publishes one of three events, and the list is stored before the closing count event so
 * readers of GetSnapshotEligiblePolicies see it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Behaviors.Background;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Works out which pension policies can show a snapshot (pensions of a whitelisted provider),
    /// fetches their reports afresh, stores SnapshotEligiblePolicies and publishes
    /// PensionSnapshotRetrieval*Event per policy and PensionSnapshotListCompiledEvent at the end.
    /// Registered only when the PensionSnapshotEnabled toggle is on.
    /// </summary>
    public class PensionSnapshotBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private readonly IBasicRepository<CustomerModel> _customerRepository;
        private readonly IBasicRepository<SnapshotEligiblePolicies> _eligiblePoliciesRepository;
        private readonly IPensionSnapshotBehavior _pensionSnapshotBehavior;
        private readonly IPensionSnapshotProviderWhitelist _providerWhitelist;
        private readonly IEventBusPublisher _eventBusPublisher;

        public PensionSnapshotBackgroundBehavior(
            IBasicRepository<CustomerModel> customerRepository,
            IBasicRepository<SnapshotEligiblePolicies> eligiblePoliciesRepository,
            IPensionSnapshotBehavior pensionSnapshotBehavior,
            IPensionSnapshotProviderWhitelist providerWhitelist,
            IEventBusPublisher eventBusPublisher)
        {
            _customerRepository = customerRepository;
            _eligiblePoliciesRepository = eligiblePoliciesRepository;
            _pensionSnapshotBehavior = pensionSnapshotBehavior;
            _providerWhitelist = providerWhitelist;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override async Task Sync()
        {
            var customer = await _customerRepository.Get<CustomerModel>();
            // With no whitelist or no customer nothing is selected; an empty list is still stored
            // and a count of zero published.
            var providers = _providerWhitelist?.Providers ?? new List<string>();
            var pensions = (customer?.Products ?? new List<Product>())
                .OfType<PensionProduct>()
                .Where(p => !string.IsNullOrEmpty(p.SecurePolicyNumber) && providers.Any(p.IsPensionWithProvider))
                .ToList();

            // A new list is built each run, so the stored one is replaced and never merged with an
            // earlier run's.
            var eligible = new SnapshotEligiblePolicies();
            foreach (var pension in pensions)
            {
                // True forces a service call; PensionSnapshotBehavior still caches the answer if
                // it holds a report.
                var result = await _pensionSnapshotBehavior.GetSnapshotReport(pension.SecurePolicyNumber, true);
                if (result == null || result.Error != null)
                {
                    // Service errors and null answers are reported by plain policy number, while
                    // the stored list holds secure numbers.
                    _eventBusPublisher.PublishEvent(new PensionSnapshotRetrievalServiceErrorEvent
                    {
                        PolicyNumber = pension.PolicyNumber,
                        Error = result?.Error?.ToString() ?? "No answer"
                    });
                }
                else if (result.ResultData?.Report?.Report != null)
                {
                    eligible.PoliciesEligibleForSnapshot.Add(pension.SecurePolicyNumber);
                    _eventBusPublisher.PublishEvent(new PensionSnapshotRetrievalSuccessEvent { PolicyNumber = pension.PolicyNumber });
                }
                else
                {
                    // An answer without a report carries the insurer's status instead, or Unknown
                    // when none is given; this event names no policy.
                    _eventBusPublisher.PublishEvent(new PensionSnapshotRetrievalErrorEvent
                    {
                        Error = result.ResultData?.Report?.Status ?? PensionSnapshotStatus.Unknown
                    });
                }
            }

            await _eligiblePoliciesRepository.Update(eligible);
            // Example: three pensions selected, one service error and two reports give
            // NumberOfSnapshotsOffered 2.
            _eventBusPublisher.PublishEvent(new PensionSnapshotListCompiledEvent { NumberOfSnapshotsOffered = eligible.PoliciesEligibleForSnapshot.Count });
        }
    }
}
