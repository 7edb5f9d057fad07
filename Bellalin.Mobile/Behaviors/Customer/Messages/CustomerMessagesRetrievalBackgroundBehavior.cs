using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Behaviors.Customer.Messages
{
    /// <summary>
    /// Retrieves the customer's messages and publishes CustomerMessagesRetrievalSuccessEvent.
    /// </summary>
    public class CustomerMessagesRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
