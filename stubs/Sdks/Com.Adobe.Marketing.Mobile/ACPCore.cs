// Plain stand-in of the Adobe Experience Platform SDK (ACPCore, Com.Adobe.Marketing.Mobile): the Adobe
// services are not here; it records what it is given and sends nothing.
using System;
using System.Collections.Generic;
using Android.App;

namespace Com.Adobe.Marketing.Mobile
{
    /// <summary>The wrapper the SDK is used from (the real binding's Java enum).</summary>
    public enum WrapperType
    {
        None,
        ReactNative,
        Flutter,
        Cordova,
        Unity,
        Xamarin,
    }

    public enum LoggingMode
    {
        Error,
        Warning,
        Debug,
        Verbose,
    }

    /// <summary>An action or state the app tracked, as recorded by the stand-in.</summary>
    public sealed class AcpTrackedCall
    {
        public AcpTrackedCall(string kind, string name, IDictionary<string, string> contextData)
        {
            Kind = kind;
            Name = name;
            ContextData = contextData == null ? new Dictionary<string, string>() : new Dictionary<string, string>(contextData);
        }

        /// <summary>"action", "state", "lifecycleStart" or "lifecyclePause".</summary>
        public string Kind { get; }
        public string Name { get; }
        public IReadOnlyDictionary<string, string> ContextData { get; }
    }

    /// <summary>
    /// The SDK core: the app sets the wrapper type and its Application, configures an app id,
    /// starts the registered extensions and tracks actions and states. Here every call is only
    /// recorded (see Tracked, WrapperTypeSet, AppId, Started); nothing leaves the process.
    /// </summary>
    public static class ACPCore
    {
        static readonly object Gate = new object();
        static readonly List<AcpTrackedCall> TrackedCalls = new List<AcpTrackedCall>();
        static readonly List<string> Extensions = new List<string>();

        /// <summary>The Application the SDK runs in (set by the app before the extensions start).</summary>
        public static Application Application { get; set; }

        public static WrapperType? WrapperTypeSet { get; private set; }
        public static LoggingMode LogLevel { get; set; } = LoggingMode.Error;
        public static string AppId { get; private set; }
        public static bool Started { get; private set; }

        /// <summary>The actions, states and lifecycle calls recorded so far, oldest first.</summary>
        public static IReadOnlyList<AcpTrackedCall> Tracked
        {
            get { lock (Gate) return TrackedCalls.ToArray(); }
        }

        /// <summary>The extensions registered so far (ACPAnalytics, ACPIdentity, ...).</summary>
        public static IReadOnlyList<string> RegisteredExtensions
        {
            get { lock (Gate) return Extensions.ToArray(); }
        }

        public static void SetWrapperType(WrapperType wrapperType) => WrapperTypeSet = wrapperType;

        public static void SetLogLevel(LoggingMode mode) => LogLevel = mode;

        public static LoggingMode GetLogLevel() => LogLevel;

        public static string ExtensionVersion() => "stand-in";

        public static void ConfigureWithAppID(string appId) => AppId = appId;

        /// <summary>Marks the SDK started and runs the callback at once (no extension does any work).</summary>
        public static void Start(IAdobeCallback callback)
        {
            Started = true;
            callback?.Call(null);
        }

        public static void TrackAction(string action, IDictionary<string, string> contextData) => Record("action", action, contextData);

        public static void TrackState(string state, IDictionary<string, string> contextData) => Record("state", state, contextData);

        public static void LifecycleStart(IDictionary<string, string> additionalContextData) => Record("lifecycleStart", null, additionalContextData);

        public static void LifecyclePause() => Record("lifecyclePause", null, null);

        internal static void RegisterExtension(string name)
        {
            lock (Gate)
                if (!Extensions.Contains(name))
                    Extensions.Add(name);
        }

        static void Record(string kind, string name, IDictionary<string, string> contextData)
        {
            lock (Gate)
                TrackedCalls.Add(new AcpTrackedCall(kind, name, contextData));
        }
    }
}
