using System.Threading.Tasks;

namespace Bellalin.Mobile.Application.Support.Analytics
{
    /// <summary>
    /// The platform's analytics SDK (Adobe on a device). The tracker builds each hit and hands it
    /// here; the sink only transmits.
    /// </summary>
    public interface IAnalyticsSink
    {
        void Start();

        void Send(AnalyticsHit hit);

        Task<string> AppendVisitorInfoForUrl(string url);
    }
}
