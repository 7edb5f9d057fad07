using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the details of every product on the customer record and publishes ProductRetrievalSuccessEvent / ProductRetrievalAbortedEvent per product and ProductsRetrievalCompletedEvent at the end.
    /// </summary>
    public class ProductsSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
