/*
 * Builds the insights detail data by comparing two weekly score summaries one sub-score at a time.
 * For each of the five sub-scores, it converts this week's value to a status with the injected
 * converter. It then subtracts last week's value to get a signed delta and classifies the sign of
 * that delta. Finally it packs these into a MyDriveComponentInsightsScoreDisplayData tagged with
 * its SubScoreType. Last week's values feed only the deltas, and no status is taken from them.
 */
using SolsaVia.Core.Converter.MyDrive;
using Bellalin.Mobile.Models.MyDrive;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class MyDriveInsightsDetailScoreDisplayDataMapper : IMyDriveInsightsDetailScoreDisplayDataMapper
    {
        private readonly IMyDriveScoreStatusConverter _scoreStatusConverter;

        public MyDriveInsightsDetailScoreDisplayDataMapper(IMyDriveScoreStatusConverter scoreStatusConverter)
        {
            _scoreStatusConverter = scoreStatusConverter;
        }

        /// <summary>
        /// Both summaries must be non-null, since their properties are read directly. With the test
        /// data, braking 40 against 20 gives +20 and Green, acceleration 80 against 90 gives -10
        /// and Red, and cornering 100 against 100 gives 0 and Black.
        /// </summary>
        public MyDriveInsightsDetailScoreDisplayData GetDisplayData(ScoreSummary thisWeekSummary, ScoreSummary lastWeekSummary)
        {
            var brakingThisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.BrakingScore);
            var accelerationThisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.AccelerationScore);
            var corneringThisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.CorneringScore);
            var speedingThisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.SpeedingScore);
            var distractedDrivingThisWeekScoreStatus = _scoreStatusConverter.Convert(thisWeekSummary.DistractedDrivingScore);

            // The order of subtraction matters: this week minus last week, so an improvement is
            // positive and a drop is negative.
            var brakingDelta = thisWeekSummary.BrakingScore - lastWeekSummary.BrakingScore;
            var accelerationDelta = thisWeekSummary.AccelerationScore - lastWeekSummary.AccelerationScore;
            var corneringDelta = thisWeekSummary.CorneringScore - lastWeekSummary.CorneringScore;
            var speedingDelta = thisWeekSummary.SpeedingScore - lastWeekSummary.SpeedingScore;
            var distractedDrivingDelta = thisWeekSummary.DistractedDrivingScore - lastWeekSummary.DistractedDrivingScore;

            var brakingDeltaStatus = GetScoreDeltaStatus(brakingDelta);
            var accelerationDeltaStatus = GetScoreDeltaStatus(accelerationDelta);
            var corneringDeltaStatus = GetScoreDeltaStatus(corneringDelta);
            var speedingDeltaStatus = GetScoreDeltaStatus(speedingDelta);
            var distractedDrivingDeltaStatus = GetScoreDeltaStatus(distractedDrivingDelta);

            var brakingDisplayData = new MyDriveComponentInsightsScoreDisplayData(
                scoreType: SubScoreType.Braking,
                score: thisWeekSummary.BrakingScore,
                delta: brakingDelta,
                scoreStatus: brakingThisWeekScoreStatus,
                deltaStatus: brakingDeltaStatus);

            var accelerationDisplayData = new MyDriveComponentInsightsScoreDisplayData(
                scoreType: SubScoreType.Acceleration,
                score: thisWeekSummary.AccelerationScore,
                delta: accelerationDelta,
                scoreStatus: accelerationThisWeekScoreStatus,
                deltaStatus: accelerationDeltaStatus);

            var corneringDisplayData = new MyDriveComponentInsightsScoreDisplayData(
                scoreType: SubScoreType.Cornering,
                score: thisWeekSummary.CorneringScore,
                delta: corneringDelta,
                scoreStatus: corneringThisWeekScoreStatus,
                deltaStatus: corneringDeltaStatus);

            // SpeedingScore is reported under SubScoreType.Speed, and below,
            // DistractedDrivingScore is reported under SubScoreType.PhoneDistraction. The other
            // three sub-scores keep matching names.
            var speedDisplayData = new MyDriveComponentInsightsScoreDisplayData(
                scoreType: SubScoreType.Speed,
                score: thisWeekSummary.SpeedingScore,
                delta: speedingDelta,
                scoreStatus: speedingThisWeekScoreStatus,
                deltaStatus: speedingDeltaStatus);

            var phoneDistractionDisplayData = new MyDriveComponentInsightsScoreDisplayData(
                scoreType: SubScoreType.PhoneDistraction,
                score: thisWeekSummary.DistractedDrivingScore,
                delta: distractedDrivingDelta,
                scoreStatus: distractedDrivingThisWeekScoreStatus,
                deltaStatus: distractedDrivingDeltaStatus);

            // The argument order must match the constructor's braking, acceleration, cornering,
            // speed, phone distraction order, because every parameter has the same type.
            return new MyDriveInsightsDetailScoreDisplayData(
                brakingDisplayData, accelerationDisplayData, corneringDisplayData, speedDisplayData, phoneDistractionDisplayData);
        }

        /// <summary>
        /// Only the sign of the change matters: any drop is Red, any rise is Green and no change is
        /// Black. A delta of -1 therefore looks the same as -50.
        /// </summary>
        private static ScoreDeltaStatus GetScoreDeltaStatus(int score) => score switch
        {
            < 0 => ScoreDeltaStatus.Red,
            > 0 => ScoreDeltaStatus.Green,
            _ => ScoreDeltaStatus.Black
        };
    }
}
