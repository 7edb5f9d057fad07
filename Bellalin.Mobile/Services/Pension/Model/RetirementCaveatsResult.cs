using System;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// The conditions that apply to changing a pension's retirement age: the age selected now, the
    /// date it falls on and the youngest and oldest age that may be chosen.
    /// </summary>
    public class RetirementCaveatsResult
    {
        public int? RetirementAge { get; set; }

        public DateTime? RetirementDate { get; set; }

        public int MinimumRetirementAge { get; set; }

        public int MaximumRetirementAge { get; set; }
    }
}
