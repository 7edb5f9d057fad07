using System.Collections.Generic;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Services.Account
{
    /// <summary>
    /// The signed-in user's online account: the devices it signed in on (api/devices) and its
    /// deletion (api/account).
    /// </summary>
    public interface IAccountService
    {
        Task<ServiceResult<IList<RegisteredDevice>>> GetDevices();

        /// <summary>Deregisters the device; removing the caller's own device ends its session.</summary>
        Task<ServiceResult<object>> RemoveDevice(string deviceId);

        /// <summary>Deletes the online account after checking its password (401 InvalidCredentials).</summary>
        Task<ServiceResult<object>> DeleteAccount(string password);
    }
}
