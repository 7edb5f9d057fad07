using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// One section of a display data list: its kind, its items in display order and its priority
    /// among the other sections.
    /// </summary>
    public class DisplayDataSection
    {
        public DisplayDataSection(DisplayDataSectionType sectionType, IEnumerable<BaseDisplayData> items, DisplayDataPriority priority)
        {
            SectionType = sectionType;
            Items = items as IList<BaseDisplayData> ?? items?.ToList() ?? new List<BaseDisplayData>();
            Priority = priority ?? new DisplayDataPriority();
        }

        public DisplayDataSectionType SectionType { get; }

        public IList<BaseDisplayData> Items { get; }

        public DisplayDataPriority Priority { get; }
    }
}
