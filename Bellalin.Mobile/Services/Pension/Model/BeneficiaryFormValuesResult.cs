using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The lists the beneficiary forms offer, each code to its display name.
    /// </summary>
    public class BeneficiaryFormValuesResult
    {
        public IDictionary<string, string> Titles { get; set; } = new Dictionary<string, string>();

        public IDictionary<string, string> Relationships { get; set; } = new Dictionary<string, string>();

        public IDictionary<string, string> Countries { get; set; } = new Dictionary<string, string>();
    }
}
