/*
 * Tells the sink whether a hit came from ReportUserAction or ReportAppState.
 */
namespace Bellalin.Mobile.Application.Support.Analytics
{
    public enum AnalyticsHitType
    {
        UserAction,
        AppState
    }
}
