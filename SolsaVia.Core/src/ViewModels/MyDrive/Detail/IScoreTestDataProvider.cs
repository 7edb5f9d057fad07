/*
 * Supplies a single test score summary synchronously.
 */
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IScoreTestDataProvider
    {
        ScoreSummary GetTestData();
    }
}
