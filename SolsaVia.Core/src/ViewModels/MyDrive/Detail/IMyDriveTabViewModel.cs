/*
 * A MyDrive tab view model with a settable empty flag, a description text, an icon, and an async
 * SetUp step.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;

namespace SolsaVia.Core.ViewModels.MyDrive.Detail
{
    public interface IMyDriveTabViewModel : IBaseViewModel
    {
        bool IsEmpty { get; set; }

        string TabDescriptionText { get; }

        ImageData TabIcon { get; }

        Task SetUp();
}
}
