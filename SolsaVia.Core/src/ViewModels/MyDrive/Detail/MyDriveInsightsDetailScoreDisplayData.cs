/*
 * Groups the five sub-score entries shown together on the insights detail view (braking,
 * acceleration, cornering, speed and phone distraction) into one read-only object.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public sealed class MyDriveInsightsDetailScoreDisplayData
    {
        /// <summary>
        /// All five parameters share one type, so swapping two arguments still compiles. The detail
        /// mapper passes them in braking, acceleration, cornering, speed, phone distraction order.
        /// </summary>
        public MyDriveInsightsDetailScoreDisplayData(
            MyDriveComponentInsightsScoreDisplayData brakingScore,
            MyDriveComponentInsightsScoreDisplayData accelerationScore,
            MyDriveComponentInsightsScoreDisplayData corneringScore,
            MyDriveComponentInsightsScoreDisplayData speedScore,
            MyDriveComponentInsightsScoreDisplayData phoneDistractionScore)
        {
            BrakingScore = brakingScore;
            AccelerationScore = accelerationScore;
            CorneringScore = corneringScore;
            SpeedScore = speedScore;
            PhoneDistractionScore = phoneDistractionScore;
        }

        public MyDriveComponentInsightsScoreDisplayData BrakingScore { get; }
        public MyDriveComponentInsightsScoreDisplayData AccelerationScore { get; }
        public MyDriveComponentInsightsScoreDisplayData CorneringScore { get; }
        public MyDriveComponentInsightsScoreDisplayData SpeedScore { get; }
        public MyDriveComponentInsightsScoreDisplayData PhoneDistractionScore { get; }
    }
}
