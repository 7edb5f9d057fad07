// Plain stand-in of the Qualtrics SDK (Com.Qualtrics.Digital): the survey service is not here. It
// records what the app gives it; every evaluation answers "not targeted", so a survey is never shown.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Com.Qualtrics.Digital
{
    /// <summary>
    /// The SDK's entry point (Qualtrics.Instance()). Initialize records the brand, zone and
    /// intercept; view visits and the timer are counted; Evaluate/EvaluateIntercept answer at once
    /// with a result that did not pass, and Display/DisplayIntercept show nothing.
    /// </summary>
    public class Qualtrics
    {
        static readonly Qualtrics Shared = new Qualtrics();

        readonly object _gate = new object();
        readonly Dictionary<string, int> _viewVisits = new Dictionary<string, int>();

        Qualtrics()
        {
        }

        public static Qualtrics Instance() => Shared;

        public string BrandId { get; private set; }
        public string ZoneId { get; private set; }
        public string InterceptId { get; private set; }
        public bool IsInitialized { get; private set; }

        /// <summary>How many times ResetTimer was called.</summary>
        public int TimerResets { get; private set; }

        /// <summary>Custom properties the app set (Properties.SetString/SetNumber).</summary>
        public Properties Properties { get; } = new Properties();

        /// <summary>How many times each view name was registered as visited.</summary>
        public IReadOnlyDictionary<string, int> ViewVisits
        {
            get { lock (_gate) return new Dictionary<string, int>(_viewVisits); }
        }

        public void Initialize(string brandID, string zoneID, string interceptId, Context context)
            => Initialize(brandID, zoneID, interceptId, context, null);

        /// <summary>Records the ids; the callback hears that initialization passed (nothing had to be fetched).</summary>
        public void Initialize(string brandID, string zoneID, string interceptId, Context context, IQualtricsInitializationCallback callback)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            lock (_gate)
            {
                BrandId = brandID;
                ZoneId = zoneID;
                InterceptId = interceptId;
                IsInitialized = true;
            }
            callback?.Run(new InitializationResult(true, "Initialized (stand-in: no survey service)"));
        }

        public void RegisterViewVisit(string viewName)
        {
            if (viewName == null) return;
            lock (_gate)
                _viewVisits[viewName] = _viewVisits.TryGetValue(viewName, out var count) ? count + 1 : 1;
        }

        public void ResetTimer()
        {
            lock (_gate)
                TimerResets++;
        }

        /// <summary>Answers at once: the user is not targeted (no survey service to ask).</summary>
        public void Evaluate(IQualtricsCallback callback) => callback?.Run(TargetingResult.NotTargeted(InterceptId));

        public void EvaluateIntercept(string interceptId, IQualtricsCallback callback) => callback?.Run(TargetingResult.NotTargeted(interceptId));

        /// <summary>Shows nothing; answers false (no survey was targeted).</summary>
        public bool Display(Context context) => false;

        public bool DisplayIntercept(Context context, string interceptId) => false;
    }

    /// <summary>Custom values the survey targeting could use; kept here, never sent.</summary>
    public class Properties
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void SetString(string key, string value)
        {
            lock (_values) _values[key] = value;
        }

        public void SetNumber(string key, double value)
        {
            lock (_values) _values[key] = value;
        }

        public void SetDateTime(string key)
        {
            lock (_values) _values[key] = DateTime.Now;
        }

        public void RemoveProperty(string key)
        {
            lock (_values) _values.Remove(key);
        }

        public void ClearAll()
        {
            lock (_values) _values.Clear();
        }

        public object Get(string key)
        {
            lock (_values) return _values.TryGetValue(key, out var value) ? value : null;
        }
    }
}
