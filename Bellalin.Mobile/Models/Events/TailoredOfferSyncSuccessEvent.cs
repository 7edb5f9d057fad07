using System.Collections.Generic;
using Bellalin.Mobile.Models.Recommendations;

namespace Bellalin.Mobile.Models.Events
{
    /// <summary>
    /// The customer's tailored offers were fetched and stored.
    /// </summary>
    public class TailoredOfferSyncSuccessEvent
    {
        public IList<Recommendation> Recommendations { get; set; } = new List<Recommendation>();
    }
}
