/*
 * Turns trip totals into title and value pairs for the summary breakdown. Each title comes from
 * the dashboard string resources and each number is formatted as text.
 */
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.CommonData;
using Bellalin.Mobile.Models.Mapping;
using Bellalin.Mobile.Models.Strings.Mappers;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Repositories.Models.Extensions;
using SolsaVia.Core.StringResources;
using Newtonsoft.Json;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public class SummaryBreakdownDisplayDataMapper : ISummaryBreakdownDisplayDataMapper
    {
        public SummaryBreakdownDisplayData GetDistanceBreakdownDisplayData(double distance)
        {
            // Converted by GetDistanceInMiles and shown with one decimal place, so 12.34 becomes
            // "12.3".
            return new SummaryBreakdownDisplayData(MyDriveDashboardStrings.ScoreDistanceUnit, $"{distance.GetDistanceInMiles():0.0}");
        }

        public SummaryBreakdownDisplayData GetDurationBreakdownDisplayData(System.TimeSpan duration)
        {
            // Casting TotalHours to int truncates toward zero, so 1 hour 59 minutes shows as "1".
            return new SummaryBreakdownDisplayData(MyDriveDashboardStrings.ScoreDurationUnit, $"{(int)duration.TotalHours}");
        }

        public SummaryBreakdownDisplayData GetTripCountBreakdownDisplayData(int numberOfTrips)
        {
            return new SummaryBreakdownDisplayData(MyDriveDashboardStrings.ScoreCountUnit, $"{numberOfTrips}");
        }
    }
}
