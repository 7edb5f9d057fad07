using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics.Session;

namespace Bellalin.Mobile.Application.Support.Analytics
{
    /// <summary>
    /// Builds each report (tag, session context data merged with the report's own) and sends it
    /// to the platform's analytics sink. Reports made before Initialize are held, in order, and
    /// sent when it runs.
    /// </summary>
    public class AnalyticsTracker : IAnalyticsTracker
    {
        // Held reports beyond this drop the oldest, so a tracker that is never initialised does not
        // grow without bound.
        private const int MaxPendingHits = 1000;

        private readonly IAnalyticsSink _sink;
        private readonly ISessionDataStore _sessionDataStore;
        private readonly object _lock = new object();
        private readonly Queue<AnalyticsHit> _pendingHits = new Queue<AnalyticsHit>();
        private bool _initialized;

        public AnalyticsTracker(IAnalyticsSink sink, ISessionDataStore sessionDataStore)
        {
            _sink = sink ?? throw new ArgumentNullException(nameof(sink));
            _sessionDataStore = sessionDataStore ?? throw new ArgumentNullException(nameof(sessionDataStore));
        }

        /// <summary>
        /// Runs once; later calls do nothing.
        /// </summary>
        public void Initialize()
        {
            lock (_lock)
            {
                if (_initialized)
                {
                    return;
                }

                _sink.Start();
                _initialized = true;

                while (_pendingHits.Count > 0)
                {
                    _sink.Send(_pendingHits.Dequeue());
                }
            }
        }

        public void ReportUserAction(string tag, IDictionary<string, object> contextData = null) =>
            Report(AnalyticsHitType.UserAction, tag, contextData);

        public void ReportAppState(string tag, IDictionary<string, object> contextData = null) =>
            Report(AnalyticsHitType.AppState, tag, contextData);

        public void AddContextData(string key, object value) => _sessionDataStore.AddData(key, value);

        /// <summary>
        /// An empty url is returned as it is.
        /// </summary>
        public async Task<string> GetUrlWithVisitorInfo(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            return await _sink.AppendVisitorInfoForUrl(url);
        }

        /// <summary>
        /// A report without a tag is not sent: there is nothing to name it by.
        /// </summary>
        private void Report(AnalyticsHitType type, string tag, IDictionary<string, object> contextData)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return;
            }

            var hit = new AnalyticsHit(type, tag, BuildContextData(contextData), DateTimeOffset.UtcNow);

            lock (_lock)
            {
                if (_initialized)
                {
                    _sink.Send(hit);
                    return;
                }

                if (_pendingHits.Count >= MaxPendingHits)
                {
                    _pendingHits.Dequeue();
                }

                _pendingHits.Enqueue(hit);
            }
        }

        /// <summary>
        /// Session data first, then the report's own, which wins on the same key. Null values are
        /// left out; the rest become invariant-culture strings, as the platform takes them.
        /// </summary>
        private IDictionary<string, string> BuildContextData(IDictionary<string, object> contextData)
        {
            var result = new Dictionary<string, string>(StringComparer.Ordinal);

            AddValues(result, _sessionDataStore.Get());

            if (contextData != null)
            {
                AddValues(result, contextData);
            }

            return result;
        }

        private static void AddValues(IDictionary<string, string> target, IDictionary<string, object> source)
        {
            foreach (var entry in source)
            {
                if (entry.Key == null || entry.Value == null)
                {
                    continue;
                }

                target[entry.Key] = Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
            }
        }
    }
}
