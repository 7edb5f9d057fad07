using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IPensionValuesOperation
    {
        PensionProduct PensionProduct { get; }

        string FundValueHeader { get; }

        string FundValue { get; }

        bool FundValueHasPositiveValue { get; }

        bool ShowDeterministicDetails { get; }

        string PensionDeterministicDetailsHeader { get; }

        bool DisplayFundMonthlyValues { get; }

        // Raised as each part of the pension arrives from the server after InitializeValues.
        Action<ServiceResult<BeneficiariesResult>> OnBeneficiariesLoaded { get; set; }

        Action<ServiceResult<PensionResult>> OnPensionLoaded { get; set; }

        Action<ServiceResult<ProjectionResult>> OnProjectionLoaded { get; set; }

        // False when the pension could not be found or loaded.
        Task<bool> InitializeValues(string policyNumber);
    }
}
