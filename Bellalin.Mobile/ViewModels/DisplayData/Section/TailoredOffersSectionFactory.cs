using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The "offers for you" section of the dashboard (SelectInsuranceOffers), built from the synced
    /// tailored offers.
    /// </summary>
    public class TailoredOffersSectionFactory : IDisplaySectionFactory
    {
        public Task<IList<DisplayDataSection>> CreateSection()
        {
            // The tailored offers are fetched and kept by the offers sync (job 84), which has no
            // store yet: until it does, no offers have been synced and there is no section. The
            // dashboard asks again when the sync reports success.
            IList<DisplayDataSection> sections = new List<DisplayDataSection>();
            return Task.FromResult(sections);
        }
    }
}
