using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Background;

namespace Bellalin.Mobile.Behaviors.NewBusiness
{
    /// <summary>
    /// Retrieves the new-business offer content (product catalogue) shown on the Explore tab.
    /// </summary>
    public class NewBusinessOffersContentBackgroundBehavior : TriggeredBackgroundBehavior
    {
        protected override Task Sync()
        {
            // The fetch goes through the service layer, which is not written yet.
            throw new NotImplementedException("job 84");
        }
    }
}
