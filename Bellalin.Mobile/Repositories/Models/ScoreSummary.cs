using System;

namespace Bellalin.Mobile.Repositories.Models
{
    /// <summary>
    /// MyDrive scores over a period. Distance is in metres.
    /// </summary>
    public class ScoreSummary
    {
        public int OverallScore { get; set; }

        public int AccelerationScore { get; set; }

        public int BrakingScore { get; set; }

        public int CorneringScore { get; set; }

        public int SpeedingScore { get; set; }

        public int DistractedDrivingScore { get; set; }

        public double Distance { get; set; }

        public TimeSpan Duration { get; set; }

        public int NumberOfTrips { get; set; }
    }
}
