using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Services.Account
{
    public class AccountService : BaseHttpService, IAccountService
    {
        public const string DevicesPath = "api/devices";
        public const string AccountPath = "api/account";

        public AccountService(IHttpServiceClient http) : base(http)
        {
        }

        public async Task<ServiceResult<IList<RegisteredDevice>>> GetDevices()
        {
            var answer = await Http.GetAsync<List<RegisteredDevice>>(DevicesPath).ConfigureAwait(false);
            // An error answer carries its error. A success with no body still yields an empty
            // list, so callers never get a null list of devices.
            return answer.Error != null
                ? new ServiceResult<IList<RegisteredDevice>>(answer.Error)
                : new ServiceResult<IList<RegisteredDevice>>(answer.ResultData ?? new List<RegisteredDevice>());
        }

        public Task<ServiceResult<object>> RemoveDevice(string deviceId)
            => Http.DeleteAsync<object>(DevicesPath + "/" + Uri.EscapeDataString(deviceId ?? string.Empty));

        public Task<ServiceResult<object>> DeleteAccount(string password)
            => Http.SendAsync<object>(HttpMethod.Delete, AccountPath, new { Password = password });
    }
}
