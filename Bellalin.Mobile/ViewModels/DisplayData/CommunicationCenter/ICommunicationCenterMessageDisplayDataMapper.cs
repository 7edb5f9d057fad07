/*
 * Contract for turning a stored Message into its display item.
 */
using Bellalin.Mobile.Repositories.Models;

namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    public interface ICommunicationCenterMessageDisplayDataMapper
    {
        CommunicationCenterMessageDisplayData GetDisplayData(Message message);
    }
}
