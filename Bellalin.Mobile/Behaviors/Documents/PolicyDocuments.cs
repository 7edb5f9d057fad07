using System.Collections.Generic;
using Bellalin.Mobile.Models.Customer;

namespace Bellalin.Mobile.Behaviors.Documents
{
    /// <summary>
    /// The documents of one policy as far as they have been retrieved.
    /// </summary>
    public class PolicyDocuments
    {
        public PolicyDocumentRetrievalStatus RetrievalStatus { get; set; }

        public IList<PolicyDocument> CurrentDocuments { get; set; } = new List<PolicyDocument>();

        public IList<PolicyDocument> FutureDocuments { get; set; } = new List<PolicyDocument>();
    }
}
