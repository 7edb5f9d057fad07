/*
 * Binds the framework's platform interfaces to their Android classes in the application's
 * container when the module is run. Almost every binding goes through LazyRegisterInstance with an
 * interface and a class. The fragment factory alone is registered with a delegate that builds it
 * from services held in two different containers. The module keeps no state of its own, and each
 * call to RegisterWithContainer repeats the whole set of bindings.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Analytics.Session;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Reflection;
using Bellalin.Mobile.Behaviors.Biometrics;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Components.Analytics.Droid;
using Bellalin.Mobile.Components.AppStore.Droid;
using Bellalin.Mobile.Components.Biometrics.Droid;
using Bellalin.Mobile.Components.Cookies.Droid;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Components.Data.KeyValue.Droid;
using Bellalin.Mobile.Components.Data.Secure;
using Bellalin.Mobile.Components.Data.Secure.Droid;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using Bellalin.Mobile.Components.Data.Sqlite.Droid.Connection;
using Bellalin.Mobile.Components.Diagnostics.Droid;
using Bellalin.Mobile.Components.Email;
using Bellalin.Mobile.Components.Email.Droid;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Environment.Droid;
using Bellalin.Mobile.Components.Images;
using Bellalin.Mobile.Components.Images.Droid;
using Bellalin.Mobile.Components.InterApp.Droid;
using Bellalin.Mobile.Components.Location.Droid;
using Bellalin.Mobile.Components.Notifications;
using Bellalin.Mobile.Components.Notifications.Droid;
using Bellalin.Mobile.Components.Notifications.Push;
using Bellalin.Mobile.Components.Notifications.Push.Droid;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Components.Phone.Droid;
using Bellalin.Mobile.Components.Threading;
using Bellalin.Mobile.Components.Threading.Droid;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Components.UriInvocation.Droid;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Services.AppStore;
using Bellalin.Mobile.Services.InterApp;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Views.Droid.Navigation;
using Bellalin.Mobile.Views.Droid.Popup;

namespace Bellalin.Mobile.Application.Support.Mvx.Droid.Injection
{
    /// <summary>
    /// The Android implementations of the framework's platform interfaces. Found by the application
    /// in this assembly (BaseMvxDroidSetup's assembly loader) and run after the framework's modules,
    /// before the app's.
    /// </summary>
    public class DroidPlatformModule : IModule
    {
        /// <summary>
        /// Each line pairs one interface with the Android class that the container supplies for it.
        /// </summary>
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // SharedPreferencesStore serialises its reads and writes with a lock and commits each
            // write at once.
            container.LazyRegisterInstance<IKeyValueStore, SharedPreferencesStore>();
            container.LazyRegisterInstance<ISecureStorage, DroidSecureStorage>();
            container.LazyRegisterInstance<INativeSqliteConnectionFactory, DroidSqliteConnectionFactory>();
            container.LazyRegisterInstance<IMainThreadComponent, DroidMainThreadComponent>();
            // DroidAnalyticsComponent copies each hit's context data, sends user actions to
            // ACPCore.TrackAction and every other hit type to TrackState, and logs the hit.
            container.LazyRegisterInstance<IAnalyticsSink, DroidAnalyticsComponent>();
            container.LazyRegisterInstance<IDiagnosticsSink, DroidDiagnosticsSink>();
            // DroidCookieStore removes every web view cookie and flushes the change to storage.
            container.LazyRegisterInstance<INativeCookieHandler, DroidCookieStore>();
            container.LazyRegisterInstance<IImageLoaderComponent, DroidImageLoaderComponent>();
            container.LazyRegisterInstance<IUriComponent, DroidUriComponent>();
            container.LazyRegisterInstance<IPhoneDialer, DroidPhoneDialer>();
            container.LazyRegisterInstance<IEmailComposer, DroidEmailComposer>();
            container.LazyRegisterInstance<IAppInfo, DroidAppInfo>();
            container.LazyRegisterInstance<IDeviceInfo, DroidDeviceInfo>();
            container.LazyRegisterInstance<INotificationGenerator, DroidNotificationGenerator>();
            container.LazyRegisterInstance<IPushTracker, DroidPushTracker>();
            // DroidUserFeedbackComponent never calls the survey listener; its timer only records
            // when it was last reset.
            container.LazyRegisterInstance<IUserFeedbackComponent, DroidUserFeedbackComponent>();
            container.LazyRegisterInstance<IAppStoreService, DroidAppStoreComponent>();
            container.LazyRegisterInstance<IAppCommunicationService, DroidAppCommunicationService>();
            container.LazyRegisterInstance<ILocationOptionNameProvider, DroidLocationOptionNameProvider>();
            container.LazyRegisterInstance<ISimplePopupPresenter, DroidSimplePopupPresenter>();
            container.LazyRegisterInstance<IWebNavigator, DroidWebNavigator>();
            // DroidBiometricsBehavior takes an optional event publisher; without one its
            // Authenticate returns false at once.
            container.LazyRegisterInstance<IBiometricsBehavior, DroidBiometricsBehavior>();
            // Fingerprint wording for the login screens.
            container.LazyRegisterInstance<IBiometricsResources, DroidBiometricsResources>();
            // ExpressionInspector forwards to BindingExpressions.GetPropertyInfo, so vm =>
            // vm.Score yields the Score property.
            container.LazyRegisterInstance<IExpressionInspector, ExpressionInspector>();
            // The delegate resolves IMvxViewsContainer from MvvmCross's IoC and ILazyConstructor
            // from the application's container only when it is invoked, not here, so both must be
            // registered by then. IMvxViewsContainer receives its view model -> view map in
            // BaseMvxDroidSetup.InitializeViewLookup.
            container.RegisterType<Bellalin.Mobile.Views.Droid.Mvx.IMvxFragmentFactory>(() => new Bellalin.Mobile.Views.Droid.Mvx.MvxViewModelFragmentFactory(
                MvvmCross.Mvx.IoCProvider.Resolve<MvvmCross.Views.IMvxViewsContainer>(),
                AppContainerProxy.Instance.GetInstance<Bellalin.Mobile.Application.Support.Injection.ILazyConstructor>()));
            // DroidCameraComponent returns the photo's bytes, or null when no photo comes back.
            container.LazyRegisterInstance<Bellalin.Mobile.Components.Camera.ICameraComponent, Bellalin.Mobile.Components.Camera.Droid.DroidCameraComponent>();
            container.LazyRegisterInstance<Bellalin.Mobile.Components.Resource.IResourceLoader, Bellalin.Mobile.Components.Resource.Droid.Loader.DroidResourceLoader>();
            // DroidMyDrivePrerequisiteBehavior checks permissions and battery optimisation against
            // the live system on every query.
            container.LazyRegisterInstance<Bellalin.Mobile.Behaviors.MyDrive.Prerequisites.IMyDrivePrerequisiteBehavior,
                Bellalin.Mobile.Behaviors.MyDrive.Prerequisites.Droid.DroidMyDrivePrerequisiteBehavior>();

            // The inactivity countdown's clock.
            container.LazyRegisterInstance<System.TimeProvider, DroidTimeProvider>();
        }
    }
}
