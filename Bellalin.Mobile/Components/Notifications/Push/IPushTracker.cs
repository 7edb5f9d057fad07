using System.Collections.Generic;

namespace Bellalin.Mobile.Components.Notifications.Push
{
    /// <summary>
    /// Reports pushes (their metadata) to the push campaign provider.
    /// </summary>
    public interface IPushTracker
    {
        void TrackNotificationReceived(IDictionary<string, string> metadata);

        void TrackNotificationInteraction(IDictionary<string, string> metadata);
    }
}
