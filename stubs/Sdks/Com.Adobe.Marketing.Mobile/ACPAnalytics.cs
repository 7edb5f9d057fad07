// Plain stand-in of the Adobe Experience Platform SDK (ACPAnalytics, Com.Adobe.Marketing.Mobile): the
// analytics service is not here; hits are never queued or sent.
namespace Com.Adobe.Marketing.Mobile
{
    public static class ACPAnalytics
    {
        public static void RegisterExtension() => ACPCore.RegisterExtension(nameof(ACPAnalytics));

        public static string ExtensionVersion() => "stand-in";

        /// <summary>Nothing is ever queued here.</summary>
        public static void SendQueuedHits() { }

        public static void ClearQueue() { }

        /// <summary>Answers 0: no hit is queued.</summary>
        public static void GetQueueSize(IAdobeCallback callback) => callback?.Call(new Java.Lang.String("0"));

        /// <summary>Answers null: no tracking identifier is known without the service.</summary>
        public static void GetTrackingIdentifier(IAdobeCallback callback) => callback?.Call(null);

        public static void GetVisitorIdentifier(IAdobeCallback callback) => callback?.Call(new Java.Lang.String(VisitorIdentifier ?? string.Empty));

        public static void SetVisitorIdentifier(string visitorIdentifier) => VisitorIdentifier = visitorIdentifier;

        /// <summary>What SetVisitorIdentifier recorded.</summary>
        public static string VisitorIdentifier { get; private set; }
    }
}
