using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// The sections of a display data screen. Every change can notify the Listener (notify = true).
    /// An index outside the current range is ignored, so a change to an item that is no longer there
    /// does nothing.
    /// </summary>
    public interface IDisplayDataSectionCollection
    {
        IList<DisplayDataSection> Sections { get; }

        IDisplayDataSectionCollectionListener Listener { get; set; }

        void Add(int index, DisplayDataSection section, bool notify);

        void Add(int sectionIndex, int itemIndex, BaseDisplayData displayData, bool notify);

        void Remove(int index, bool notify);

        void Remove(int sectionIndex, int itemIndex, bool notify);

        void Update(int index, DisplayDataSection section, bool notify);

        void Update(int sectionIndex, int itemIndex, BaseDisplayData displayData, bool notify);

        void Move(int oldIndex, int newIndex, bool notify);

        void Move(int sectionIndex, int oldItemIndex, int newItemIndex, bool notify);
    }
}
