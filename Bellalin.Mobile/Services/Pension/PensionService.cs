/*
 * Maps each IPensionService call to one request on the shared HTTP client. It asks that client for
 * the result type itself, where the messages, offers and quotes services ask for a JToken and read
 * it themselves. Per-pension routes are built by Path; reads go through Get, retirement age and
 * beneficiaries are changed by PUT, and a single payment is requested by POST. The payment
 * descriptions and beneficiary form values are not tied to a pension and use fixed routes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.Services.Pension
{
    /// <summary>
    /// The pension routes of the insurer's API (api/pensions/{number}/...).
    /// </summary>
    public class PensionService : BaseHttpService, IPensionService
    {
        public PensionService(IHttpServiceClient http) : base(http)
        {
        }

        public Task<ServiceResult<PensionResult>> GetValues(string number) => Get<PensionResult>(number, "values");

        public Task<ServiceResult<ProjectionResult>> GetProjection(string number) => Get<ProjectionResult>(number, "projection");

        public Task<ServiceResult<BeneficiariesResult>> GetBeneficiaries(string number) => Get<BeneficiariesResult>(number, "beneficiaries");

        public Task<ServiceResult<PensionComponentsResult>> GetComponents(string number) => Get<PensionComponentsResult>(number, "components");

        public Task<ServiceResult<FundsResult>> GetFunds(string number) => Get<FundsResult>(number, "funds");

        public Task<ServiceResult<PensionSnapshotResult>> GetSnapshot(string securePolicyNumber) => Get<PensionSnapshotResult>(securePolicyNumber, "snapshot");

        public Task<ServiceResult<RetirementCaveatsResult>> GetRetirementAge(string number) => Get<RetirementCaveatsResult>(number, "retirement-age");

        /// <summary>
        /// The body is an anonymous object with one property, RetirementAge. No range check happens
        /// here; the answer comes straight from the server.
        /// </summary>
        public Task<ServiceResult<RetirementCaveatsResult>> ChangeRetirementAge(string number, int retirementAge) =>
            Http.PutAsync<RetirementCaveatsResult>(Path(number, "retirement-age"), new { RetirementAge = retirementAge });

        public Task<ServiceResult<ValidationCriteriaResult>> GetValidationCriteria(string number) => Get<ValidationCriteriaResult>(number, "validation-criteria");

        public Task<ServiceResult<PaymentDescriptionsResult>> GetPaymentDescriptions() => Http.GetAsync<PaymentDescriptionsResult>("api/pensions/payment-descriptions");

        /// <summary>
        /// Sends the list in the same BeneficiariesResult shape that the GET route returns.
        /// </summary>
        public Task<ServiceResult<BeneficiariesResult>> UpdateBeneficiaries(string number, IList<Beneficiary> beneficiaries) =>
            Http.PutAsync<BeneficiariesResult>(Path(number, "beneficiaries"), new BeneficiariesResult { Beneficiaries = beneficiaries });

        public Task<ServiceResult<BeneficiaryFormValuesResult>> GetBeneficiaryFormValues() => Http.GetAsync<BeneficiaryFormValuesResult>("api/pensions/beneficiary-form-values");

        /// <summary>
        /// paymentRequest is passed through unchanged as the POST body, and this service does not
        /// inspect it.
        /// </summary>
        public Task<ServiceResult<SinglePaymentRequestResult>> RequestSinglePayment(string number, object paymentRequest) =>
            Http.PostAsync<SinglePaymentRequestResult>(Path(number, "single-payments"), paymentRequest);

        /// <summary>
        /// A null number becomes an empty segment, so GetFunds(null) asks for api/pensions//funds
        /// instead of throwing. A number such as "AB/12" is escaped to AB%2F12 so it stays one
        /// segment.
        /// </summary>
        private static string Path(string number, string part) => "api/pensions/" + Uri.EscapeDataString(number ?? string.Empty) + "/" + part;

        private Task<ServiceResult<T>> Get<T>(string number, string part) =>
            Http.GetAsync<T>(Path(number, part));
    }
}
