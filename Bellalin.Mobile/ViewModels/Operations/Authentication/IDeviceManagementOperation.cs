using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Operations.Elements;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public interface IDeviceManagementOperation : IElementSectionViewModelOperation<DeviceManagementOperationModel>
    {
        // Deregisters this device; the outcome is reported through OnDeviceRemovalFinished.
        Task RemoveDevice();
    }
}
