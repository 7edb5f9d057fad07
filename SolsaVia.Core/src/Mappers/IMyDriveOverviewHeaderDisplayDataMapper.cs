/*
 * Builds the MyDrive overview header display data asynchronously from a prerequisite result
 * listener.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.MyDrive.Prerequisites;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Core.Mappers
{
    public interface IMyDriveOverviewHeaderDisplayDataMapper
    {
        Task<MyDriveOverviewHeaderDisplayData> GetDisplayData(IMyDrivePrerequisiteResultListener listener);
    }
}
