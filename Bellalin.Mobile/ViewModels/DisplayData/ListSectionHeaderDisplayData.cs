namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public class ListSectionHeaderDisplayData : BaseDisplayData
    {
        public ListSectionHeaderDisplayData(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
