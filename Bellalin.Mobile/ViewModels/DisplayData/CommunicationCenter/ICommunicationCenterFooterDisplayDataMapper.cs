/*
 * Contract for producing the inbox footer display item, with no input needed.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    public interface ICommunicationCenterFooterDisplayDataMapper
    {
        CommunicationCenterFooterDisplayData GetDisplayData();
    }
}
