using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.Application.Injection.Module
{
    /// <summary>
    /// The framework's application support: event bus, app engine, clock, background dispatch,
    /// navigation, analytics tracking.
    /// </summary>
    public class ApplicationModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // One bus serves both interfaces.
            var eventBus = new EventBus();
            container.RegisterInstance<IEventBus>(eventBus);
            container.RegisterInstance<IEventBusPublisher>(eventBus);

            container.LazyRegisterInstance<IAppEngine, AppEngine>();
            container.LazyRegisterInstance<IDateTimeProvider, DateTimeProvider>();
            container.LazyRegisterInstance<IBackgroundThreadDispatcher, BackgroundThreadDispatcher>();

            // Navigation: one map (view model to view), one monitor, one navigator.
            container.LazyRegisterInstance<INavigationMap, NavigationMap>();
            container.LazyRegisterInstance<INavigationMonitor, NavigationMonitor>();
            container.LazyRegisterInstance<ISimpleNavigator, SimpleNavigator>();

            // One analytics session data store per app session; the tracker reports through the
            // platform's IAnalyticsSink.
            container.LazyRegisterInstance<ISessionDataStore, SessionDataStore>();
            container.LazyRegisterInstance<IAnalyticsTracker, AnalyticsTracker>();
        }
    }
}
