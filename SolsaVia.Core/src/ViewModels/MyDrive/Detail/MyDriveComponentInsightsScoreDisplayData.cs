/*
 * Carries one sub-score's figures for the insights detail view: which sub-score it is, this week's
 * score, the signed change from last week, and the status values for the score and the change.
 * Everything is fixed at construction.
 */
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public sealed class MyDriveComponentInsightsScoreDisplayData
    {
        public MyDriveComponentInsightsScoreDisplayData(SubScoreType scoreType, int score, int delta, ScoreStatus scoreStatus, ScoreDeltaStatus deltaStatus)
        {
            ScoreType = scoreType;
            Score = score;
            // The detail mapper computes this as this week minus last week, so a negative value
            // means the score fell.
            Delta = delta;
            ScoreStatus = scoreStatus;
            DeltaStatus = deltaStatus;
        }

        public SubScoreType ScoreType { get; }
        public int Score { get; }
        public int Delta { get; }
        public ScoreStatus ScoreStatus { get; }
        public ScoreDeltaStatus DeltaStatus { get; }
    }
}
