using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.Behaviors.Pensions
{
    /// <summary>
    /// Every member is a call to the insurer's pension services (the service layer).
    /// </summary>
    public class PensionDetailsDataBehavior : IPensionDetailsDataBehavior
    {
        public Task<ServiceResult<PensionComponentsResult>> GetComponents(string policyNumber) =>
            throw new NotImplementedException("job 66");

        public Task<ServiceResult<FundsResult>> LoadFunds(string policyNumber) =>
            throw new NotImplementedException("job 67");

        public Task<ServiceResult<PaymentDescriptionsResult>> GetPaymentDescriptions() =>
            throw new NotImplementedException("job 67");

        public Task<ServiceResult<ValidationCriteriaResult>> LoadValidationCriteria(string policyNumber) =>
            throw new NotImplementedException("job 69");

        public Task<ServiceResult<RetirementCaveatsResult>> GetRetirementCaveats(string securePolicyNumber) =>
            throw new NotImplementedException("job 70");
    }
}
