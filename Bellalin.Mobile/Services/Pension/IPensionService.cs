using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.Services.Pension
{
    /// <summary>
    /// A pension's figures on the insurer's servers. number is the policy number, the secure
    /// policy number or a platform sub-account number.
    /// </summary>
    public interface IPensionService
    {
        /// <summary>The pension's value month by month over the last year.</summary>
        Task<ServiceResult<PensionResult>> GetValues(string number);

        /// <summary>The estimate at the selected retirement age; an error when the pension has none.</summary>
        Task<ServiceResult<ProjectionResult>> GetProjection(string number);

        Task<ServiceResult<BeneficiariesResult>> GetBeneficiaries(string number);

        /// <summary>What has been paid in, over the last twelve months and all time.</summary>
        Task<ServiceResult<PensionComponentsResult>> GetComponents(string number);

        /// <summary>The funds new payments go to, with each one's share.</summary>
        Task<ServiceResult<FundsResult>> GetFunds(string number);

        /// <summary>The annual snapshot report, or why there is none.</summary>
        Task<ServiceResult<PensionSnapshotResult>> GetSnapshot(string securePolicyNumber);

        /// <summary>The selected retirement age and the range it may be changed within.</summary>
        Task<ServiceResult<RetirementCaveatsResult>> GetRetirementAge(string number);

        /// <summary>Selects a new retirement age; an error when it is out of the allowed range.</summary>
        Task<ServiceResult<RetirementCaveatsResult>> ChangeRetirementAge(string number, int retirementAge);

        /// <summary>The smallest and largest single payment the pension takes.</summary>
        Task<ServiceResult<ValidationCriteriaResult>> GetValidationCriteria(string number);

        Task<ServiceResult<PaymentDescriptionsResult>> GetPaymentDescriptions();

        /// <summary>Replaces the pension's beneficiaries with these; the answer is the list saved.</summary>
        Task<ServiceResult<BeneficiariesResult>> UpdateBeneficiaries(string number, IList<Beneficiary> beneficiaries);

        Task<ServiceResult<BeneficiaryFormValuesResult>> GetBeneficiaryFormValues();

        /// <summary>Asks the insurer for a one-off payment of paymentAmount by paymentMethod, described as the payment session holds it.</summary>
        Task<ServiceResult<SinglePaymentRequestResult>> RequestSinglePayment(string number, object paymentRequest);
    }
}
