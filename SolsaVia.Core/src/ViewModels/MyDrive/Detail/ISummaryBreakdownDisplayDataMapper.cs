/*
 * Builds breakdown display data for distance as a double, duration as a TimeSpan, and trip count
 * as an int.
 */
using System;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface ISummaryBreakdownDisplayDataMapper
    {
        SummaryBreakdownDisplayData GetDistanceBreakdownDisplayData(double distance);

        SummaryBreakdownDisplayData GetDurationBreakdownDisplayData(TimeSpan duration);
        SummaryBreakdownDisplayData GetTripCountBreakdownDisplayData(int numberOfTrips);
    }
}
