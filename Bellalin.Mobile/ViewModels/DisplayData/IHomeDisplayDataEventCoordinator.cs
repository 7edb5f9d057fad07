using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Applies to the dashboard's sections the changes a bus event calls for (a product retrieved, a
    /// message arrived, an account failed...).
    /// </summary>
    public interface IHomeDisplayDataEventCoordinator
    {
        Task PerformCollectionUpdatesForEvent<TEvent>(IDisplayDataSectionCollection collection, TEvent busEvent);
    }
}
