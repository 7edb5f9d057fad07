/*
 * Display item that holds the text shown as the message centre's footer.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    public class CommunicationCenterFooterDisplayData : BaseDisplayData
    {
        public string Title { get; set; }
    }
}
