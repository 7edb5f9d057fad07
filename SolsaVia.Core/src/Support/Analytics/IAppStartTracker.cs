/*
 * Reports an app start that came from a notification, along with its campaign code.
 */
namespace SolsaVia.Core.Support.Analytics
{
    public interface IAppStartTracker
    {
        void ReportAppStartFromNotification(string campaignCode);
    }
}
