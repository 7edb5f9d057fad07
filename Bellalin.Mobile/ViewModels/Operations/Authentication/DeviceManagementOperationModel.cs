/*
 * Callbacks for the device list: confirm removal, then before and after removal, with whether it
 * succeeded.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Operations.Authentication
{
    public class DeviceManagementOperationModel
    {
        public Func<Task> OnConfirmRemoveDevice { get; set; }

        public Func<Task> OnDeviceRemovalStarted { get; set; }

        public Func<bool, Task> OnDeviceRemovalFinished { get; set; }
    }
}
