using System;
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
            throw new NotImplementedException("job 27");
        }
    }
}
