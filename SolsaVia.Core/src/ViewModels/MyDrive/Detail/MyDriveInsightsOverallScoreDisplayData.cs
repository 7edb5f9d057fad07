/*
 * Holds the overall-score comparison for the insights view: a header text, this week's and last
 * week's overall scores, and a status for each, all set once at construction.
 */
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public sealed class MyDriveInsightsOverallScoreDisplayData
    {
        public MyDriveInsightsOverallScoreDisplayData(string header, int thisWeekScore, int lastWeekScore, ScoreStatus thisWeekScoreStatus, ScoreStatus lastWeekScoreStatus)
        {
            Header = header;
            ThisWeekScore = thisWeekScore;
            LastWeekScore = lastWeekScore;
            ThisWeekScoreStatus = thisWeekScoreStatus;
            LastWeekScoreStatus = lastWeekScoreStatus;
        }

        public string Header { get; }
        public int ThisWeekScore { get; }
        public int LastWeekScore { get; }
        public ScoreStatus ThisWeekScoreStatus { get; }
        public ScoreStatus LastWeekScoreStatus { get; }
    }
}
