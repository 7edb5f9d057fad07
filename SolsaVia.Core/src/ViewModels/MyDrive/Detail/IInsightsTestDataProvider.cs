/*
 * Asynchronously supplies test score summaries for this week and last week as a named tuple.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IInsightsTestDataProvider
    {
        Task<(ScoreSummary ThisWeekSummary, ScoreSummary LastWeekSummary)> GetTestData();
    }
}
