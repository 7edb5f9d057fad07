namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Told about each change of a display data section collection, after the change is made. Calls
    /// come on the main thread.
    /// </summary>
    public interface IDisplayDataSectionCollectionListener
    {
        void OnAdd(int index, DisplayDataSection sectionData);

        void OnAdd(int sectionIndex, int itemIndex, BaseDisplayData displayData);

        void OnRemove(int index, DisplayDataSection sectionData);

        void OnRemove(int sectionIndex, int itemIndex, BaseDisplayData displayData);

        void OnUpdate(int index, DisplayDataSection sectionData);

        void OnUpdate(int sectionIndex, int itemIndex, BaseDisplayData displayData);

        void OnMove(int oldIndex, int newIndex, DisplayDataSection sectionData);

        void OnMove(int sectionIndex, int oldItemIndex, int newItemIndex, BaseDisplayData displayData);
    }
}
