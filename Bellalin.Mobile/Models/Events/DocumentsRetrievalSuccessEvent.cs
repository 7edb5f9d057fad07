/*
 * Carries retrieved policy documents split into current and future lists; both default to null.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Customer;

namespace Bellalin.Mobile.Models.Events
{
    public class DocumentsRetrievalSuccessEvent
    {
        public IList<PolicyDocument> CurrentDocuments { get; set; }

        public IList<PolicyDocument> FutureDocuments { get; set; }
    }
}
