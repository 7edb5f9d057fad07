/*
 * Maps a MyDrive journey to the display data for its card.
 */
using Bellalin.Mobile.Repositories.Models;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IJourneyCardDisplayDataMapper
    {
        JourneyCardDisplayData GetDisplayData(Journey journey);
    }
}
