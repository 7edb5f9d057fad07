/*
 * Builds score summary display data from five separate integer scores: acceleration, braking,
 * cornering, distracted driving and speeding.
 */
namespace SolsaVia.Core.ViewModels.MyDrive
{
    public interface IMyDriveScoreSummaryDisplayDataMapper
    {
        MyDriveScoreSummaryDisplayData GetDisplayData(
            int accelerationScore,
            int brakingScore,
            int corneringScore,
            int distractedDrivingScore,
            int speedingScore);
    }
}
