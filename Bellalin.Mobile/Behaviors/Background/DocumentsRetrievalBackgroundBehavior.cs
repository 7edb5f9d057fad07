using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the document lists of the customer's policies and publishes DocumentsRetrievalSuccessEvent / DocumentsRetrievalErrorEvent.
    /// </summary>
    public class DocumentsRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
