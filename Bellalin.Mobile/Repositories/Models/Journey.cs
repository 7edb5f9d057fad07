using System;
using System.Collections.Generic;
using Bellalin.Mobile.Models.MyDrive;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// One recorded MyDrive journey. Distance is in metres.
    /// </summary>
    public class Journey
    {
        private const double MetresPerMile = 1609.344;

        public string Id { get; set; }

        public int OverallScore { get; set; }

        public double Distance { get; set; }

        public TimeSpan Duration { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public JourneyComponentScores ComponentScores { get; set; }

        public IList<Point> Points { get; set; }

        public IList<Event> Events { get; set; }

        public double GetDistanceInMiles() => Distance / MetresPerMile;
    }
}
