/*
 * Immutable bundle of the five MyDrive component scores for a score summary; each is set once in
 * the constructor and exposed through a get-only property.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.MyDrive
{
    [ExcludeFromCodeCoverage]
    public class MyDriveScoreSummaryDisplayData
    {
        /// <summary>
        /// The constructor takes speeding before phone distraction, which is not the parameter
        /// order of the mapper's GetDisplayData, so callers must match by position here.
        /// </summary>
        public MyDriveScoreSummaryDisplayData(MyDriveComponentScoreDisplayData accelerationScore,
            MyDriveComponentScoreDisplayData brakingScore, MyDriveComponentScoreDisplayData corneringScore,
            MyDriveComponentScoreDisplayData speedingScore, MyDriveComponentScoreDisplayData phoneDistractionScore)
        {
            AccelerationScore = accelerationScore;
            BrakingScore = brakingScore;
            CorneringScore = corneringScore;
            SpeedingScore = speedingScore;
            PhoneDistractionScore = phoneDistractionScore;
        }

        public MyDriveComponentScoreDisplayData AccelerationScore { get; }

        public MyDriveComponentScoreDisplayData BrakingScore { get; }

        public MyDriveComponentScoreDisplayData CorneringScore { get; }

        public MyDriveComponentScoreDisplayData SpeedingScore { get; }

        public MyDriveComponentScoreDisplayData PhoneDistractionScore { get; }
    }
}
