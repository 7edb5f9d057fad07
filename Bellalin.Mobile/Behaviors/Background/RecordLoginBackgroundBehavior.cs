using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Records each successful login with the insurer's servers.
    /// </summary>
    public class RecordLoginBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
