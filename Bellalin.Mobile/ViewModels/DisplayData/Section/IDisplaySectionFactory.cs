using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.DisplayData.Section
{
    /// <summary>
    /// Builds the sections of one area of a display data screen. May return null or an empty list
    /// when the area has nothing to show.
    /// </summary>
    public interface IDisplaySectionFactory
    {
        Task<IList<DisplayDataSection>> CreateSection();
    }
}
