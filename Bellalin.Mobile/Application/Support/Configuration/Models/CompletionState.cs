/*
 * Milestone outcomes carried by OverviewDrivingJourneyAssessment.CompletionState.
 */
namespace Bellalin.Mobile.Application.Support.Configuration.Models
{
    public enum CompletionState
    {
        Still_Eligible,
        Completed,
        Cannot_Complete_Miles,
        Cannot_Complete_Time
    }
}
