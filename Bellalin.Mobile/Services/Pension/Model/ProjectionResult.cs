using System.Collections.Generic;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A pension's projected value at its selected retirement age (the insurer's central estimate)
    /// and the illustrations at other growth rates, lowest rate first.
    /// </summary>
    public class ProjectionResult
    {
        public int RetirementAge { get; set; }

        public int YearsToRetirement { get; set; }

        public decimal EstimatedValueAtRetirement { get; set; }

        public decimal EstimatedAnnualIncome { get; set; }

        public string Assumptions { get; set; }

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
