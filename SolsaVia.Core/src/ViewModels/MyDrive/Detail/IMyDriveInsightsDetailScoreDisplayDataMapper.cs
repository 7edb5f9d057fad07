/*
 * Builds detail score display data from this week's and last week's score summaries.
 */
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IMyDriveInsightsDetailScoreDisplayDataMapper
    {
        MyDriveInsightsDetailScoreDisplayData GetDisplayData(ScoreSummary thisWeekSummary, ScoreSummary lastWeekSummary);
    }
}
