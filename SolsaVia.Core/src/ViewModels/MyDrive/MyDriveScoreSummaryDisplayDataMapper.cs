/*
 * Builds score summary display data from five raw integer sub-scores. Each sub-score gets its
 * type, a status from the score status converter, the raw value and its text form.
 */
using Bellalin.Mobile.Models.MyDrive;
using SolsaVia.Core.Converter.MyDrive;

namespace SolsaVia.Core.ViewModels.MyDrive
{
    public class MyDriveScoreSummaryDisplayDataMapper : IMyDriveScoreSummaryDisplayDataMapper
    {
        private readonly IMyDriveScoreStatusConverter _scoreStatusConverter;

        public MyDriveScoreSummaryDisplayDataMapper(IMyDriveScoreStatusConverter scoreStatusConverter)
        {
            _scoreStatusConverter = scoreStatusConverter;
        }

        /// <summary>
        /// Parameters arrive with distracted driving before speeding, but the summary constructor
        /// wants speeding before phone distraction, so each entry is first built into a named
        /// local. Example: a brakingScore of 72 gives a Braking entry with status Convert(72),
        /// value 72 and text "72".
        /// </summary>
        public MyDriveScoreSummaryDisplayData GetDisplayData(int accelerationScore, int brakingScore,
            int corneringScore, int distractedDrivingScore, int speedingScore)
        {
            var acceleration = new MyDriveComponentScoreDisplayData(SubScoreType.Acceleration,
                _scoreStatusConverter.Convert(accelerationScore), accelerationScore, accelerationScore.ToString());

            var braking = new MyDriveComponentScoreDisplayData(SubScoreType.Braking,
                _scoreStatusConverter.Convert(brakingScore), brakingScore, brakingScore.ToString());

            var cornering = new MyDriveComponentScoreDisplayData(SubScoreType.Cornering,
                _scoreStatusConverter.Convert(corneringScore), corneringScore, corneringScore.ToString());

            var phoneDistraction = new MyDriveComponentScoreDisplayData(SubScoreType.DistractedDriving,
                _scoreStatusConverter.Convert(distractedDrivingScore), distractedDrivingScore,
                distractedDrivingScore.ToString());

            var speeding = new MyDriveComponentScoreDisplayData(SubScoreType.Speeding,
                _scoreStatusConverter.Convert(speedingScore), speedingScore, speedingScore.ToString());

            // The argument order here follows the summary constructor, not this method's parameter
            // list.
            return new MyDriveScoreSummaryDisplayData(acceleration, braking, cornering, speeding, phoneDistraction);
        }
    }
}
