using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Retrieves the sub-accounts of the customer's platform (MyMoney) accounts.
    /// </summary>
    public class SubAccountSyncBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
