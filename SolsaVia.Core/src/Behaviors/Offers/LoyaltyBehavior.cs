/*
 * Decides whether the stored customer is an active loyalty reward member. This requires an
 * eligible Apl eligibility plus a value-added service named "loyaltyrewards", in any casing, whose
 * status is Active.
 */
using System.Linq;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;

namespace SolsaVia.Core.Behaviors.Offers
{
    public class LoyaltyBehavior : ILoyaltyBehavior
    {
        private readonly IBasicRepository<Customer> _customerRepository;

        /// <summary>
        /// Every read fetches from the repository and blocks on the result, so each check below
        /// does its own fetch.
        /// </summary>
        private Customer Customer => _customerRepository.Get<Customer>().GetAwaiter().GetResult();

        public LoyaltyBehavior(IBasicRepository<Customer> customerRepository)
        {
            _customerRepository = customerRepository;
        }

        public bool IsActiveLoyaltyRewardMember() => HasAplEligibility() && HasActiveLoyaltyReward();

        /// <summary>
        /// A null customer gives false here, and the &amp;&amp; in IsActiveLoyaltyRewardMember then
        /// skips the service lookup.
        /// </summary>
        private bool HasAplEligibility() =>
            Customer?.Eligibilities.Any(e => e.Type == EligibilityType.Apl && e.IsEligible) == true;

        private bool HasActiveLoyaltyReward() => GetLoyaltyRewardsService(true) != null;

        private ValueAddedService GetLoyaltyRewardsService(bool activeOnly = false)
        {
            // The name is lowercased, so "LoyaltyRewards" matches; only the first match counts.
            var vas = Customer.ValueAddedServices.FirstOrDefault(v => v.Name.ToLower() == "loyaltyrewards");
            if (vas != null && activeOnly)
            {
                vas = vas.Status == ValueAddedServiceStatus.Active ? vas : null;
            }

            return vas;
        }
    }
}
