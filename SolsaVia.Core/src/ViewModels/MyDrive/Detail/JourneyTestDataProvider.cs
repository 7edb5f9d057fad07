/*
 * Returns a hard-coded list of eight journeys for use in place of real journey data. A new list is
 * built on every call, so a caller can change its copy without affecting later calls. Overall
 * scores fall from 100 down to 0, and durations run from under a minute to over two hours.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Behaviors.MyDrive.Journeys;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    [ExcludeFromCodeCoverage]
    public class JourneyTestDataProvider : IJourneyTestDataProvider
    {
        public IList<Journey> GetTestData()
        {
            // Through JourneyCardDisplayDataMapper, Ids 3, 4 and 5 reach the hours-minutes text
            // with 2 and 6, 1 and 7, and 2 and 29. Ids 2 and 8 use the minutes text with 20 and
            // 21.
            return new List<Journey>
            {
               new Journey
                {
                    // This 41-second duration has Hours 0 and Minutes 0, so the card mapper shows
                    // the single-minute text. The same happens for the exact one-minute journey
                    // with Id 6 and the 25-second one with Id 7.
                    Id = "1",
                    StartDate = new DateTime(2022, 09, 28, 23, 58, 0),
                    EndDate =  new DateTime(2022, 09, 28, 23, 59, 0),
                    Duration = TimeSpan.FromSeconds(41),
                    Distance = 160.934,
                    OverallScore = 100
                },
                new Journey
                {
                    Id = "2",
                    StartDate = new DateTime(2022, 08, 04, 23, 50, 0),
                    EndDate =  new DateTime(2022, 08, 05, 0, 10, 0),
                    Duration = TimeSpan.FromMinutes(20),
                    Distance = 11265.4,
                    OverallScore = 95
                },
                new Journey
                {
                    Id = "3",
                    StartDate = new DateTime(2022, 08, 01, 13, 1, 0),
                    EndDate =  new DateTime(2022, 08, 01, 15, 8, 0),
                    Duration = TimeSpan.FromMinutes(126) + TimeSpan.FromSeconds(37),
                    Distance = 113619.7,
                    OverallScore = 80
                },
                new Journey
                {
                    Id = "4",
                    StartDate = new DateTime(2022, 07, 28, 18, 15, 0),
                    EndDate =  new DateTime(2022, 07, 28, 19, 23, 0),
                    Duration = TimeSpan.FromMinutes(67) + TimeSpan.FromSeconds(44),
                    Distance = 199397.72,
                    OverallScore = 79
                },
                new Journey
                {
                    Id = "5",
                    StartDate = new DateTime(2022, 07, 28, 15, 30, 0),
                    EndDate =  new DateTime(2022, 07, 28, 17, 59, 0),
                    Duration = TimeSpan.FromMinutes(149) + TimeSpan.FromSeconds(23),
                    Distance = 1609504.93,
                    OverallScore = 59
                },
                new Journey
                {
                    Id = "6",
                    StartDate = new DateTime(2022, 07, 27, 10, 18, 0),
                    EndDate =  new DateTime(2022, 07, 27, 10, 19, 0),
                    Duration = TimeSpan.FromMinutes(1),
                    Distance = 1126.54,
                    OverallScore = 58
                },
                 new Journey
                {
                    Id = "7",
                    StartDate = new DateTime(2022, 07, 27, 10, 30, 0),
                    EndDate =  new DateTime(2022, 07, 27, 10, 30, 0),
                    Duration = TimeSpan.FromSeconds(25),
                    Distance = 160934,
                    OverallScore = 30
                },
                  new Journey
                {
                    Id = "8",
                    StartDate = new DateTime(2022, 07, 26, 5, 17, 0),
                    EndDate =  new DateTime(2022, 07, 26, 5, 38, 0),
                    Duration = TimeSpan.FromMinutes(21) + TimeSpan.FromSeconds(4),
                    Distance = 10621.7,
                    OverallScore = 0
                },
            };
        }
    }
}
