/*
 * Builds the overall-score comparison from two weekly summaries. It reads the header from the
 * dashboard string resources and converts each week's overall score to a status independently with
 * the injected converter. No difference between the weeks is computed here.
 */
using SolsaVia.Core.Converter.MyDrive;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class MyDriveInsightsOverallScoreDisplayDataMapper : IMyDriveInsightsOverallScoreDisplayDataMapper
    {
        private readonly IMyDriveScoreStatusConverter _scoreStatusConverter;

        public MyDriveInsightsOverallScoreDisplayDataMapper(IMyDriveScoreStatusConverter scoreStatusConverter)
        {
            _scoreStatusConverter = scoreStatusConverter;
        }

        public MyDriveInsightsOverallScoreDisplayData GetDisplayData(ScoreSummary thisWeekSummary, ScoreSummary lastWeekSummary)
        {
            var header = MyDriveDashboardStrings.InsightsOverallScoreHeader;
            // With the test data this converts 81 for this week and 55 for last week. Both
            // summaries must be non-null, since their properties are read directly.
            var thisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.OverallScore);
            var lastWeekScoreStatus = _scoreStatusConverter.Convert(lastWeekSummary.OverallScore);

            return new MyDriveInsightsOverallScoreDisplayData(header, thisWeekSummary.OverallScore, lastWeekSummary.OverallScore, thisWeekScoreStatus, lastWeekScoreStatus);
        }
    }
}
