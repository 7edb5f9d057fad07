/*
 * Builds a contextual notification element for MyDrive prerequisites asynchronously from a
 * prerequisite result listener.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using Bellalin.Mobile.Presentation.Elements;

namespace SolsaVia.Core.Mappers
{
    public interface IMyDrivePrerequisiteNotificationElementMapper
    {
        Task<ElementContextualNotificationViewModel> GetElement(IMyDrivePrerequisiteResultListener listener);
    }
}
