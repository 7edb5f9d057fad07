using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Components.Droid;
using Com.Adobe.Marketing.Mobile;

namespace Bellalin.Mobile.Components.Analytics.Droid
{
    /// <summary>
    /// The analytics sink on Android: hands each hit to the Adobe SDK (ACPCore.TrackAction for
    /// user actions, TrackState for app states) and logs it to the device log.
    /// </summary>
    public class DroidAnalyticsComponent : IAnalyticsSink
    {
        public bool IsStarted { get; private set; }

        public void Start()
        {
            IsStarted = true;
            AndroidApp.Log("Analytics", "started");
        }

        public void Send(AnalyticsHit hit)
        {
            if (hit == null)
                return;
            var contextData = hit.ContextData == null ? new Dictionary<string, string>() : new Dictionary<string, string>(hit.ContextData);
            if (hit.Type == AnalyticsHitType.UserAction)
                ACPCore.TrackAction(hit.Name, contextData);
            else
                ACPCore.TrackState(hit.Name, contextData);
            AndroidApp.Log("Analytics", hit.Type + " " + hit.Name
                + (contextData.Count == 0 ? string.Empty : " {" + string.Join(", ", contextData.Select(p => p.Key + "=" + p.Value)) + "}"));
        }

        /// <summary>No visitor (Experience Cloud) identity exists on this device, so the address is returned as it is.</summary>
        public Task<string> AppendVisitorInfoForUrl(string url) => Task.FromResult(url);
    }
}
