/*
 * Registers the framework's application services in the container. The event bus is built at once;
 * services that keep state are registered as lazily built instances. View-model helpers and
 * resource texts are registered by type. RegisterWithContainer does all of it and calls the two
 * private helpers at its end.
 */
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Bus.Publisher;
using Bellalin.Mobile.Application.Support.Calculator;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.AppDynamics;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Application.Support.Diagnostics.Error;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Commands;
using Bellalin.Mobile.ViewModels.DisplayData.NewBusinessQuotes;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Carousel;
using Bellalin.Mobile.ViewModels.Resources.Help;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Resources.Preferences;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.Application.Injection.Module
{
    /// <summary>
    /// The framework's application support: event bus, app engine, clock, background dispatch,
    /// navigation, analytics and diagnostics tracking, and the view models' framework defaults
    /// (resource texts, command creators, dialer). What needs the device (analytics and
    /// diagnostics sinks, key-value and secure storage, the SQLite file, main thread, popups, web
    /// navigation, ...) is registered by the platform.
    /// </summary>
    public class ApplicationModule : IModule
    {
        /// <summary>
        /// Registering one object under both bus interfaces lets a component that publishes and one
        /// that subscribes, resolved separately, meet on the same bus.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // One bus serves both interfaces.
            var eventBus = new EventBus();
            container.RegisterInstance<IEventBus>(eventBus);
            container.RegisterInstance<IEventBusPublisher>(eventBus);

            // AppEngine's once-only guard in Start holds per object, so it relies on every
            // resolution of IAppEngine returning this one lazily built instance.
            container.LazyRegisterInstance<IAppEngine, AppEngine>();
            container.LazyRegisterInstance<IDateTimeProvider, DateTimeProvider>();
            container.LazyRegisterInstance<IBackgroundThreadDispatcher, BackgroundThreadDispatcher>();
            container.LazyRegisterInstance<IPolicyValidityStateCalculator, PolicyValidityStateCalculator>();

            // Navigation: one map (view model to view), one monitor, one navigator.
            container.LazyRegisterInstance<INavigationMap, NavigationMap>();
            container.LazyRegisterInstance<INavigationMonitor, NavigationMonitor>();
            container.LazyRegisterInstance<ISimpleNavigator, SimpleNavigator>();

            // One analytics session data store per app session; the tracker reports through the
            // platform's IAnalyticsSink.
            container.LazyRegisterInstance<ISessionDataStore, SessionDataStore>();
            container.LazyRegisterInstance<IAnalyticsTracker, AnalyticsTracker>();

            // One diagnostics tracker serves all three interfaces; it reports through the
            // platform's IDiagnosticsSink.
            container.LazyRegisterInstance<AppDynamicsDiagnosticsTracker, AppDynamicsDiagnosticsTracker>();
            // Each lambda resolves the concrete tracker registered on the line above instead of
            // building a new one, so diagnostics, crash and error reports all pass through the
            // same object. The concrete registration must stay for these lambdas to resolve.
            container.LazyRegisterInstance<IDiagnosticsTracker>(() => container.GetInstance<AppDynamicsDiagnosticsTracker>());
            container.LazyRegisterInstance<ICrashTracker>(() => container.GetInstance<AppDynamicsDiagnosticsTracker>());
            container.LazyRegisterInstance<IErrorTracker>(() => container.GetInstance<AppDynamicsDiagnosticsTracker>());

            RegisterViewModelSupport(container);
            RegisterResources(container);
        }

        private static void RegisterViewModelSupport(IAppContainer container)
        {
            // These helpers are registered by type, not as lazily built instances like the
            // services in RegisterWithContainer.
            container.RegisterType<INavigationCommandCreator, NavigationCommandCreator>();
            container.RegisterType<ISingleUseNavigationCommandCreator, SingleUseNavigationCommandCreator>();
            container.RegisterType<IConfirmationDialer, ConfirmationDialer>();
            container.RegisterType<INewBusinessQuoteDisplayDataBehavior, NewBusinessQuoteDisplayDataBehavior>();
            container.RegisterType<ITimelineElementMapper, TimelineElementMapper>();
        }

        // The framework's default texts; an app may replace any of them with ReplaceRegisteredType.
        private static void RegisterResources(IAppContainer container)
        {
            // Each line registers one interface on its own, so the order of this list does not
            // matter.
            container.RegisterType<ICommonCtaResources, CommonCtaResources>();
            container.RegisterType<IProgressResources, ProgressResources>();
            container.RegisterType<IAccountLockedResources, AccountLockedResources>();
            container.RegisterType<IDpaUnlockResources, DpaUnlockResources>();
            container.RegisterType<INoPoliciesResources, NoPoliciesResources>();
            container.RegisterType<ICarouselResources, CarouselResources>();
            container.RegisterType<IAccountHelpResources, AccountHelpResources>();
            container.RegisterType<IChangeRetirementAgeResources, ChangeRetirementAgeResources>();
            container.RegisterType<ISinglePaymentInAppCommonResources, SinglePaymentInAppCommonResources>();
            container.RegisterType<ISinglePaymentInAppDetailResources, SinglePaymentInAppDetailResources>();
            container.RegisterType<ISinglePaymentInAppEditFundAllocationResources, SinglePaymentInAppEditFundAllocationResources>();
            container.RegisterType<ISinglePaymentInAppIdentityCheckResources, SinglePaymentInAppIdentityCheckResources>();
            container.RegisterType<ISinglePaymentInAppSubmitResources, SinglePaymentInAppSubmitResources>();
            container.RegisterType<ISinglePaymentMyMoneyResources, SinglePaymentMyMoneyResources>();
            container.RegisterType<ISinglePaymentUnisureResources, SinglePaymentUnisureResources>();
            container.RegisterType<IPaperlessPreferencesResources, PaperlessPreferencesResources>();
        }
    }
}
