using System;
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

        private Task<ServiceResult<T>> Get<T>(string number, string part) =>
            Http.GetAsync<T>("api/pensions/" + Uri.EscapeDataString(number ?? string.Empty) + "/" + part);
    }
}
