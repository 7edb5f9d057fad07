/*
 * A display item carrying one text string, set after construction.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts
{
    public class GroupAccountFooterDisplayData : BaseDisplayData
    {
        public string Text { get; set; }
    }
}
