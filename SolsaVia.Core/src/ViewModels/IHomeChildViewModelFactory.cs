using SolsaVia.Core.Mappers;
using SolsaVia.Core.ViewModels.DisplayData;
using SolsaVia.Core.ViewModels.MyDrive.Summary;

namespace SolsaVia.Core.ViewModels
{
    /// <summary>
    /// Factory class for creating instances of the child view modules.
    /// </summary>
    public interface IHomeChildViewModelFactory
    {
        /// <summary>
        /// Gets a new instance of a home display data view model.
        /// </summary>
        IHomeDisplayDataViewModel GetHomeDisplayDataViewModel();
    }
}
