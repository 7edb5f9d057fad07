using System.Threading.Tasks;
using Bellalin.Mobile.Models.Customer;

namespace Bellalin.Mobile.Behaviors.Documents
{
    public interface IDocumentsBehavior
    {
        /// <summary>
        /// The documents held for the policy; RetrievalStatus NotAttempted means the background
        /// retrieval has not got to it yet (a DocumentsRetrieval*Event follows).
        /// </summary>
        Task<PolicyDocuments> GetPolicyDocuments(string securePolicyNumber);

        /// <summary>
        /// Downloads one document; the outcome is published as DocumentRetrievalSuccessEvent or
        /// DocumentRetrievalErrorEvent.
        /// </summary>
        Task GetPolicyDocument(PolicyDocument policyDocument);
    }
}
