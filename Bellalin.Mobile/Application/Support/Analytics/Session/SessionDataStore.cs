using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Analytics.Session
{
    /// <summary>
    /// Held in memory for the life of the process, which is the app session.
    /// </summary>
    public class SessionDataStore : ISessionDataStore
    {
        private readonly object _lock = new object();
        private readonly IDictionary<string, object> _data = new Dictionary<string, object>(StringComparer.Ordinal);

        public IDictionary<string, object> Get()
        {
            lock (_lock)
            {
                return new Dictionary<string, object>(_data, StringComparer.Ordinal);
            }
        }

        /// <summary>
        /// Replaces any value already held under the key; a null value removes it.
        /// </summary>
        public void AddData(string key, object value)
        {
            CheckKey(key);

            lock (_lock)
            {
                if (value == null)
                {
                    _data.Remove(key);
                }
                else
                {
                    _data[key] = value;
                }
            }
        }

        public void RemoveData(string key)
        {
            CheckKey(key);

            lock (_lock)
            {
                _data.Remove(key);
            }
        }

        private static void CheckKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("A key is required.", nameof(key));
            }
        }
    }
}
