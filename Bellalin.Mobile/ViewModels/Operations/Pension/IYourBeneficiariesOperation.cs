using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IYourBeneficiariesOperation : IElementSectionViewModelOperation<YourBeneficiariesOperationModel>
    {
        string GetTitle(string policyNumber);

        // False when the beneficiaries could not be loaded.
        Task<bool> InitializePensionValues(string policyNumber);

        // Loads the lists the beneficiary forms offer; false when they could not be loaded.
        Task<bool> InitializeFormValues(string policyNumber);

        IList<Beneficiary> Beneficiaries { get; }

        // Code to display name, as the forms offer them.
        IDictionary<string, string> Countries { get; }

        IDictionary<string, string> Titles { get; }

        IDictionary<string, string> Relationships { get; }
    }
}
