using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The section showing the customer's highest priority message on the dashboard.
    /// </summary>
    public class CustomerMessageHighestPrioritySectionFactory : IDisplaySectionFactory
    {
        public Task<IList<DisplayDataSection>> CreateSection()
        {
            throw new NotImplementedException("job 27");
        }
    }
}
