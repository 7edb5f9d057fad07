using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Behaviors.Background
{
    /// <summary>
    /// Records each successful login with the insurer's servers (POST api/customer/logins with the
    /// platform and app version; the server knows the device from the session).
    /// </summary>
    public class RecordLoginBackgroundBehavior : TriggeredBackgroundBehavior
    {
        private const string LoginsPath = "api/customer/logins";

        private readonly IHttpServiceClient _http;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IAppInfo _appInfo;

        public RecordLoginBackgroundBehavior(IHttpServiceClient http, IDeviceInfo deviceInfo, IAppInfo appInfo)
        {
            _http = http;
            _deviceInfo = deviceInfo;
            _appInfo = appInfo;
        }

        protected override async Task Sync()
        {
            var answer = await _http.PostAsync<object>(LoginsPath, new { Platform = _deviceInfo.Platform.ToString(), AppVersion = _appInfo.AppVersion });
            if (answer.Error != null)
            {
                Logger.Log("Login not recorded: " + answer.Error, nameof(RecordLoginBackgroundBehavior));
            }
        }
    }
}
