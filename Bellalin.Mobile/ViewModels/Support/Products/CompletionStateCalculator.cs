/*
 * Works out a drive's milestone state from miles driven, days completed, today and an optional
 * cutoff, with thresholds from the configuration given at construction.
 */
using System;
using Bellalin.Mobile.Application.Support.Configuration.Models;

namespace Bellalin.Mobile.ViewModels.Support.Products
{
    /// <summary>
    /// Both milestones (MyDriveConfiguration) reached: completed. Past the cutoff without them, or
    /// with too few days left before it to reach the days, they cannot be completed.
    /// </summary>
    public class CompletionStateCalculator : ICompletionStateCalculator
    {
        private readonly MyDriveConfiguration _configuration;

        public CompletionStateCalculator(MyDriveConfiguration configuration)
        {
            _configuration = configuration;
        }

        public CompletionState GetCompletionState(double milesDriven, int daysCompleted, DateTime today, DateTime? mileageCutoff)
        {
            var milesReached = milesDriven >= _configuration.MilestoneMiles;
            if (milesReached && daysCompleted >= _configuration.MilestoneDays)
            {
                return CompletionState.Completed;
            }

            // With no cutoff there is no deadline, so anything short of both milestones stays
            // eligible.
            if (mileageCutoff == null)
            {
                return CompletionState.Still_Eligible;
            }

            // Counts whole calendar days and ignores the time of day, so a cutoff two days after
            // today gives 2.
            var daysLeft = (mileageCutoff.Value.Date - today.Date).Days;
            if (daysLeft < 0)
            {
                // Past the cutoff with the miles reached, the days must have fallen short.
                return milesReached ? CompletionState.Cannot_Complete_Time : CompletionState.Cannot_Complete_Miles;
            }

            // Only days are checked here: with MilestoneDays 30, 20 done and 5 left, 25 < 30 gives
            // Cannot_Complete_Time.
            return daysCompleted + daysLeft < _configuration.MilestoneDays
                ? CompletionState.Cannot_Complete_Time
                : CompletionState.Still_Eligible;
        }
    }
}
