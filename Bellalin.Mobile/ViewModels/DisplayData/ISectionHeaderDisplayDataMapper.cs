using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface ISectionHeaderDisplayDataMapper
    {
        /// <summary>
        /// A section heading with an optional action (its text and command), for example "See all".
        /// </summary>
        BaseDisplayData GetDisplayData(string title, string actionText, IAsyncCommand actionCommand);
    }
}
