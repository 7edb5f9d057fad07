using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Analytics
{
    public interface IAnalyticsTracker
    {
        /// <summary>
        /// Starts the platform's analytics; reports made before this are held and sent then.
        /// </summary>
        void Initialize();

        void ReportUserAction(string tag, IDictionary<string, object> contextData = null);

        void ReportAppState(string tag, IDictionary<string, object> contextData = null);

        /// <summary>
        /// Adds a value sent with every later report of this session.
        /// </summary>
        void AddContextData(string key, object value);

        /// <summary>
        /// The url with the analytics visitor identifiers appended, so a web journey continues
        /// the app's visit.
        /// </summary>
        Task<string> GetUrlWithVisitorInfo(string url);
    }
}
