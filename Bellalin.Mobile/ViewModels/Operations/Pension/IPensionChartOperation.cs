/*
 * Contract for turning a pension product and its monthly value changes into the data of an area
 * chart of fund values.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Services.Pension.Model;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface IPensionChartOperation
    {
        AreaChartViewModel GetMonthlyFundValuesChartData(PensionProduct pensionProduct, IList<MonthlyValueChange> monthlyValueChanges);
    }
}
