/*
 * Carries one year's list of policy documents to a screen, along with the year as text, the secure
 * policy number and an identifier for analytics tags.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Customer;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class PreviousYearDocumentsNavigationData
    {
        public IList<PolicyDocument> Documents { get; set; }

        /// <summary>Identifies the policy in analytics tags.</summary>
        public string Identifier { get; set; }

        public string SecurePolicyNumber { get; set; }

        public string Year { get; set; }
    }
}
