using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Results;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// The platform part of the confirm address screen: shows the old and new address, lets the
    /// user edit or confirm, and reports the result of the update.
    /// </summary>
    public interface IConfirmAddressChildViewModel
    {
        void SetUp(Address oldAddress, Address newAddress, Func<Task> onEditAddress, Func<Result, Task> onUpdateAddress);
    }
}
