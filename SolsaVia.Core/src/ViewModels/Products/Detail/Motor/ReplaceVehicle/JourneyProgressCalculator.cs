/*
 * Converts a journey page number into a progress fraction of one tenth per page, rounded to one
 * decimal place, so page 5 gives 0.5.
 */
using System;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public static class JourneyProgressCalculator
    {
        private const float SinglePageProgress = 0.1f;

        public static float CalculateProgress(int pageNumber)
        {
            return (float)Math.Round(pageNumber * SinglePageProgress, 1, MidpointRounding.AwayFromZero);
        }
    }
}
