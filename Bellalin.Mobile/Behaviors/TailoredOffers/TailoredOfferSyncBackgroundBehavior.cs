using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Behaviors.TailoredOffers
{
    /// <summary>
    /// Retrieves the offers tailored to the customer and publishes TailoredOfferSyncSuccessEvent / TailoredOfferSyncErrorEvent.
    /// </summary>
    public class TailoredOfferSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
