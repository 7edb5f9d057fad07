using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A pension's projection to its selected retirement age: the illustrations of its value and
    /// income at retirement at the growth rates the insurer uses.
    /// </summary>
    public class ProjectionResult
    {
        public int RetirementAge { get; set; }

        public IList<ProjectionIllustration> Illustrations { get; set; } = new List<ProjectionIllustration>();
    }

    /// <summary>
    /// The estimate at retirement if the pension grew at GrowthRate (0.05 is 5%) a year.
    /// </summary>
    public class ProjectionIllustration
    {
        public decimal GrowthRate { get; set; }

        public decimal EstimatedValueAtRetirement { get; set; }

        public decimal EstimatedAnnualIncome { get; set; }
    }
}
