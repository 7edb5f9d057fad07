/*
 * Provides the random draw for the motor glass claim split. Each call creates a new Random and
 * returns Random.Next(minValue, maxValue), which includes minValue and excludes maxValue.
 */
namespace SolsaVia.Core.ViewModels.Claim
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class PercentageRandomGenerator : IPercentageRandomGenerator
    {
        public int GetRandomNumber(int minValue = 1, int maxValue = 100)
        {
            var random = new Random();
            return random.Next(minValue, maxValue);
        }
    }
}
