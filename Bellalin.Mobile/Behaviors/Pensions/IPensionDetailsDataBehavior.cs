/*
 * Each method returns a ServiceResult for one pension data request; all but GetPaymentDescriptions
 * are per policy.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Pension details fetched on demand from the insurer (components, funds, payment rules).
    /// </summary>
    public interface IPensionDetailsDataBehavior
    {
        Task<ServiceResult<PensionComponentsResult>> GetComponents(string policyNumber);

        Task<ServiceResult<FundsResult>> LoadFunds(string policyNumber);

        Task<ServiceResult<PaymentDescriptionsResult>> GetPaymentDescriptions();

        Task<ServiceResult<ValidationCriteriaResult>> LoadValidationCriteria(string policyNumber);

        /// <summary>
        /// Takes the secure policy number, unlike the other per-policy methods, which take the
        /// plain policy number.
        /// </summary>
        Task<ServiceResult<RetirementCaveatsResult>> GetRetirementCaveats(string securePolicyNumber);
    }
}
