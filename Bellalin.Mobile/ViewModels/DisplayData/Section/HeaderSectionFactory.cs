using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The greeting section at the top of the dashboard, placed by the header's own tier.
    /// </summary>
    public class HeaderSectionFactory : IDisplaySectionFactory
    {
        private readonly IHeaderDisplayDataMapper _headerDisplayDataMapper;

        public HeaderSectionFactory(IHeaderDisplayDataMapper headerDisplayDataMapper)
        {
            _headerDisplayDataMapper = headerDisplayDataMapper;
        }

        public Task<IList<DisplayDataSection>> CreateSection()
        {
            // Whether the subtitle says there are new messages comes from the message store.
            throw new NotImplementedException("job 27");
        }
    }
}
