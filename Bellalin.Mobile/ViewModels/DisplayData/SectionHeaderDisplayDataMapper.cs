/*
 * Builds a list section header item carrying the given title, action text and action command
 * exactly as passed.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public class SectionHeaderDisplayDataMapper : ISectionHeaderDisplayDataMapper
    {
        public BaseDisplayData GetDisplayData(string title, string actionText, IAsyncCommand actionCommand)
        {
            return new ListSectionHeaderDisplayData(title)
            {
                ActionText = actionText,
                ActionCommand = actionCommand
            };
        }
    }
}
