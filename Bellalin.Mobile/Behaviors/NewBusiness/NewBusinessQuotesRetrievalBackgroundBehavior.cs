using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Retrieves the customer's saved quotes and publishes NewBusinessQuotesRetrievalSuccessEvent / NewBusinessQuotesRetrievalErrorEvent.
    /// </summary>
    public class NewBusinessQuotesRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
