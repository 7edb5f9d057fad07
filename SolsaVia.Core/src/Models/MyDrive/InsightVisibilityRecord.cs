/*
 * Records an insight type against a week number and a year. The year is kept because the same week
 * number occurs in every year.
 */
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Models.MyDrive;

namespace SolsaVia.Core.Models.MyDrive
{
    [ExcludeFromCodeCoverage]
    public sealed class InsightVisibilityRecord
    {
        public InsightVisibilityRecord(InsightType insightType, int week, int year)
        {
            InsightType = insightType;
            Week = week;
            Year = year;
        }

        public InsightType InsightType { get; set; }

        public int Week { get; set; }

        public int Year { get; set; }
    }
}
