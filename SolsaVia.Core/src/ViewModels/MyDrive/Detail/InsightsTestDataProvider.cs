/*
 * Supplies a fixed pair of weekly score summaries for the insights screens without any data
 * source. It returns an already completed task, so callers can await it as they would real data.
 * The first tuple item is this week and the second is last week. Distance, duration and trip count
 * match, so only the scores differ.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public class InsightsTestDataProvider : IInsightsTestDataProvider
    {
        /// <summary>
        /// Fed to the detail mapper, this pair gives braking +20, acceleration -10, cornering 0,
        /// speeding +5 and distracted driving -30, which covers the Green, Red and Black delta
        /// states.
        /// </summary>
        public Task<(ScoreSummary ThisWeekSummary, ScoreSummary LastWeekSummary)> GetTestData() =>
            Task.FromResult((
                new ScoreSummary
                {
                    OverallScore = 81,
                    BrakingScore = 40,
                    AccelerationScore = 80,
                    CorneringScore = 100,
                    SpeedingScore = 60,
                    DistractedDrivingScore = 30,
                    Distance = 9999,
                    Duration = System.TimeSpan.FromHours(999),
                    NumberOfTrips = 999
                },
                new ScoreSummary
                {
                    OverallScore = 55,
                    BrakingScore = 20,
                    AccelerationScore = 90,
                    CorneringScore = 100,
                    SpeedingScore = 55,
                    DistractedDrivingScore = 60,
                    Distance = 9999,
                    Duration = System.TimeSpan.FromHours(999),
                    NumberOfTrips = 999
                }));
    }
}
