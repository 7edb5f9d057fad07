/*
 * Returns a newly built ScoreSummary with fixed scores and totals on every call; nothing is read
 * from elsewhere.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public class ScoreTestDataProvider : IScoreTestDataProvider
    {
        public ScoreSummary GetTestData()
        {
            return new ScoreSummary
            {
                OverallScore = 25,
                BrakingScore = 80,
                AccelerationScore = 100,
                CorneringScore = 60,
                SpeedingScore = 20,
                DistractedDrivingScore = 50,
                Distance = 9999 * 1609.344,
                Duration = new System.TimeSpan(9999,0,0),
                NumberOfTrips = 9999,
            };
        }
    }
}
