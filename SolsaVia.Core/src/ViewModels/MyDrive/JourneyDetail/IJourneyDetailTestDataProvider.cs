/*
 * Supplies a test journey for a given journey id.
 */
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.JourneyDetail
{
    public interface IJourneyDetailTestDataProvider
    {
        Journey GetTestData(string id);
    }
}
