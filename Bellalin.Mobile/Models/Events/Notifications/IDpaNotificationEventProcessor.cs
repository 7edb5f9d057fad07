using System.Threading.Tasks;
using Bellalin.Mobile.Models.Authentication;

namespace Bellalin.Mobile.Models.Events.Notifications
{
    /// <summary>
    /// Handles a tapped data-protection (selfie unlock) notification; null when the notification
    /// could not be handled.
    /// </summary>
    public interface IDpaNotificationEventProcessor
    {
        Task<DpaCheckResult?> ProcessPushNotificationEvent(PushNotificationClickedEvent pushNotificationClickedEvent);
    }
}
