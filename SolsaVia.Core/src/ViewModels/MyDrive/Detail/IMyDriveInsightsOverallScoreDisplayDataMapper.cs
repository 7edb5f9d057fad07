/*
 * Builds overall score display data from this week's and last week's score summaries.
 */
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IMyDriveInsightsOverallScoreDisplayDataMapper
    {
        MyDriveInsightsOverallScoreDisplayData GetDisplayData(ScoreSummary thisWeekSummary, ScoreSummary lastWeekSummary);
    }
}
