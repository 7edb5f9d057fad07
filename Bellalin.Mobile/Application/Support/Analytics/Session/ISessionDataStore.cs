using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Analytics.Session
{
    /// <summary>
    /// Analytics context data kept for the app session and sent with every report.
    /// </summary>
    public interface ISessionDataStore
    {
        /// <summary>
        /// A copy of the data held now.
        /// </summary>
        IDictionary<string, object> Get();

        void AddData(string key, object value);

        void RemoveData(string key);
    }
}
