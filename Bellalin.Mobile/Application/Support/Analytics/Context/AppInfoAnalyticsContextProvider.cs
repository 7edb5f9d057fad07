/*
 * Writes the app's name and version into the shared analytics session data when the provider is
 * attached to the bus. Every report the tracker builds afterwards carries both values in its
 * context data.
 */
using System;
using System.Reactive.Disposables;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Components.Environment;

namespace Bellalin.Mobile.Application.Support.Analytics.Context
{
    /// <summary>
    /// The app's name and version; they do not change while the app runs, so no event is
    /// followed.
    /// </summary>
    public class AppInfoAnalyticsContextProvider : IAnalyticsContextProvider
    {
        private readonly IAppInfo _appInfo;
        private readonly ISessionDataStore _sessionDataStore;

        public AppInfoAnalyticsContextProvider(IAppInfo appInfo, ISessionDataStore sessionDataStore)
        {
            _appInfo = appInfo ?? throw new ArgumentNullException(nameof(appInfo));
            _sessionDataStore = sessionDataStore ?? throw new ArgumentNullException(nameof(sessionDataStore));
        }

        /// <summary>
        /// Nothing is subscribed, so Disposable.Empty is returned. Disposing it leaves both values
        /// in the session data, unlike the event-based providers, which remove theirs at logout.
        /// </summary>
        public IDisposable AttachToBus(IEventBus eventBus)
        {
            _sessionDataStore.AddData(TagResources.ContextKeys.AppNameKey, _appInfo.AppName);
            _sessionDataStore.AddData(TagResources.ContextKeys.AppVersionKey, _appInfo.AppVersion);

            return Disposable.Empty;
        }
    }
}
