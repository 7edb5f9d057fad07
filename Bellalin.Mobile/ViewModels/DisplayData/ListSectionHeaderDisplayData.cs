using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// A section heading, optionally with an action (for example "See all").
    /// </summary>
    public class ListSectionHeaderDisplayData : BaseDisplayData
    {
        public ListSectionHeaderDisplayData(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public string ActionText { get; set; }

        public IAsyncCommand ActionCommand { get; set; }
    }
}
