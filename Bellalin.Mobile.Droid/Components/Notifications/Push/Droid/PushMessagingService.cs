using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Mvx.Droid.Setup;
using Bellalin.Mobile.Models.Events.Notifications;

namespace Bellalin.Mobile.Components.Notifications.Push.Droid
{
    /// <summary>
    /// The app's end of the push service: a data message (a push the system does not show) is
    /// published as SilentNotificationReceivedEvent, typed by its "type" entry as a tapped push is.
    /// A push can start the app's process, so the app engine is brought up first.
    /// </summary>
    public class PushMessagingService
    {
        public void OnMessageReceived(IDictionary<string, string> data)
        {
            AppEngineLoader.EnsureAppEngineIsAvailable();
            data.TryGetValue("type", out var type);
            AppContainerProxy.Instance.GetInstance<IEventBusPublisher>()
                .PublishEvent(new SilentNotificationReceivedEvent(data, type));
        }
    }
}
