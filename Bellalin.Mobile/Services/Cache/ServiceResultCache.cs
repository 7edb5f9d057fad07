using System.Collections.Concurrent;

namespace Bellalin.Mobile.Services.Cache
{
    /// <summary>
    /// The session's kept results of server calls, by request; Purge empties it when the user logs
    /// out, so nothing fetched for one user is shown to the next.
    /// </summary>
    public class ServiceResultCache : IServiceResultCache
    {
        private readonly ConcurrentDictionary<string, object> _results = new ConcurrentDictionary<string, object>();

        public void Purge() => _results.Clear();
    }
}
