using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Behaviors.PlatformAccounts
{
    /// <summary>
    /// Retrieves the customer's platform (MyMoney) accounts and publishes PlatformAccountRetrievalSuccessEvent / PlatformAccountRetrievalFailedEvent.
    /// </summary>
    public class PlatformAccountRetrievalBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
