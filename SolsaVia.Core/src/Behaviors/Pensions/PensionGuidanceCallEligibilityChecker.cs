/*
 * Reports a user as eligible for a pension guidance call only when no corporate configuration is
 * stored, so corporate users are excluded.
 */
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Configuration.Corporate;
using Bellalin.Mobile.Repositories;

namespace SolsaVia.Core.Behaviors.Pensions
{
    public class PensionGuidanceCallEligibilityChecker : IPensionGuidanceCallEligibilityChecker
    {
        private readonly IBasicRepository<CorporateConfiguration> _corporateConfigurationRepository;

        public PensionGuidanceCallEligibilityChecker(IBasicRepository<CorporateConfiguration> corporateConfigurationRepository)
        {
            _corporateConfigurationRepository = corporateConfigurationRepository;
        }

        /// <summary>
        /// This is recomputed on every read and waits synchronously on the repository. It is true
        /// when Get returns null, and false as soon as any CorporateConfiguration exists.
        /// </summary>
        public bool EligibleForGuidanceCall =>
            _corporateConfigurationRepository.Get<CorporateConfiguration>().GetAwaiter().GetResult() == null;
    }
}
