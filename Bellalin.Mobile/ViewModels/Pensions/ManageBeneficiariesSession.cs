using System;
using System.Collections.Generic;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Newtonsoft.Json;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    // The state of one manage-beneficiaries journey, shared by its screens through the repository.
    public class ManageBeneficiariesSession
    {
        public string SecurePolicyNumber { get; set; }

        // The number to call for help with this policy; null when the provider has none.
        public string ContactNumber { get; set; }

        public IList<Beneficiary> ExistingBeneficiariesData { get; set; }

        public IList<ModifiedBeneficiary> ModifiedBeneficiariesData { get; set; }

        // Code to display name, as the beneficiary forms offer them.
        public IDictionary<string, string> Countries { get; set; }

        public IDictionary<string, string> Titles { get; set; }

        public IDictionary<string, string> Relationships { get; set; }

        // Run when the user confirms leaving the journey; not stored.
        [JsonIgnore]
        public Action ExitConfirmedAction { get; set; }
    }
}
