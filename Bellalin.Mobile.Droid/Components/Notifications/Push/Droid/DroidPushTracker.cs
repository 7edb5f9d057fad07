using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Components.Droid;
using Com.Adobe.Marketing.Mobile;

namespace Bellalin.Mobile.Components.Notifications.Push.Droid
{
    /// <summary>Reports received and opened pushes to the campaign provider (the Adobe SDK) and the device log.</summary>
    public class DroidPushTracker : IPushTracker
    {
        public void TrackNotificationReceived(IDictionary<string, string> metadata) => Track("PushMessageReceived", metadata);

        public void TrackNotificationInteraction(IDictionary<string, string> metadata) => Track("PushMessageClicked", metadata);

        private static void Track(string action, IDictionary<string, string> metadata)
        {
            var data = metadata == null ? new Dictionary<string, string>() : new Dictionary<string, string>(metadata);
            ACPCore.TrackAction(action, data);
            AndroidApp.Log("Push", action + " {" + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)) + "}");
        }
    }

    /// <summary>
    /// Registers the device for pushes. No push service (Firebase) runs on this device, so there is
    /// no token: Token stays null and Register reports false.
    /// </summary>
    public class DroidPushRegistrator
    {
        public string Token { get; private set; }

        public bool Register() => false;
    }
}
