/*
 * Turns a pension's monthly value changes into area chart data. A null list gives an empty chart,
 * the points are sorted by date, and each point carries its value as a currency string for its
 * label.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Operations.Pension;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The pension screen's chart: one point a month, oldest first, each labelled with its value.
    /// </summary>
    public class PensionChartOperation : IPensionChartOperation
    {
        /// <summary>
        /// OrderBy is stable, so changes sharing a date keep their input order. For example, March
        /// then January becomes January first, then March.
        /// </summary>
        public AreaChartViewModel GetMonthlyFundValuesChartData(PensionProduct pensionProduct, IList<MonthlyValueChange> monthlyValueChanges) =>
            new AreaChartViewModel((monthlyValueChanges ?? new List<MonthlyValueChange>())
                .OrderBy(v => v.Date)
                .Select(v => new AreaChartPoint(v.Date, v.Value, v.Value.ToCurrencyString()))
                .ToList());
    }
}
