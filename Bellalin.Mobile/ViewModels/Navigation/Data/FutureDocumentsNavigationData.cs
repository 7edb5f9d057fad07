/*
 * Navigation data listing one policy's documents, together with the policy's analytics identifier
 * and its secure policy number.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Customer;

namespace Bellalin.Mobile.ViewModels.Navigation.Data
{
    public class FutureDocumentsNavigationData
    {
        public IList<PolicyDocument> Documents { get; set; }

        /// <summary>Identifies the policy in analytics tags.</summary>
        public string Identifier { get; set; }

        public string SecurePolicyNumber { get; set; }
    }
}
