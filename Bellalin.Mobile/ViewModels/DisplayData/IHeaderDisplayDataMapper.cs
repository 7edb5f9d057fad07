/*
 * Builds the dashboard greeting; hasNewMessages is false when omitted.
 */
namespace Bellalin.Mobile.ViewModels.DisplayData
{
    public interface IHeaderDisplayDataMapper
    {
        HeaderDisplayData GetDisplayData(bool hasNewMessages = false);
    }
}
