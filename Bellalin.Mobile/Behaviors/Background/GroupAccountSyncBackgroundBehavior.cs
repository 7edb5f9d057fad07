using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the customer's group (workplace) accounts and publishes GroupAccountRetrievalSuccessEvent / GroupAccountRetrievalFailedEvent per account and GroupAccountsRetrievalCompletedEvent at the end.
    /// </summary>
    public class GroupAccountSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
