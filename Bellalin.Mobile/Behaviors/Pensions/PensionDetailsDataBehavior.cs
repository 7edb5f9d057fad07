/*
 * Forwards each call unchanged to IPensionService and adds no caching or error handling, so every
 * call is a fresh request.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Every member is a call to the insurer's pension services (the service layer).
    /// </summary>
    public class PensionDetailsDataBehavior : IPensionDetailsDataBehavior
    {
        private readonly IPensionService _pensionService;

        public PensionDetailsDataBehavior(IPensionService pensionService)
        {
            _pensionService = pensionService;
        }

        public Task<ServiceResult<PensionComponentsResult>> GetComponents(string policyNumber) => _pensionService.GetComponents(policyNumber);

        /// <summary>
        /// Maps to the service's GetFunds; the interface and service names differ.
        /// </summary>
        public Task<ServiceResult<FundsResult>> LoadFunds(string policyNumber) => _pensionService.GetFunds(policyNumber);

        /// <summary>
        /// Takes no argument, so the descriptions do not depend on a policy.
        /// </summary>
        public Task<ServiceResult<PaymentDescriptionsResult>> GetPaymentDescriptions() => _pensionService.GetPaymentDescriptions();

        public Task<ServiceResult<ValidationCriteriaResult>> LoadValidationCriteria(string policyNumber) => _pensionService.GetValidationCriteria(policyNumber);

        /// <summary>
        /// Maps to the service's GetRetirementAge, which returns the retirement caveats result.
        /// </summary>
        public Task<ServiceResult<RetirementCaveatsResult>> GetRetirementCaveats(string securePolicyNumber) => _pensionService.GetRetirementAge(securePolicyNumber);
    }
}
