/*
 * MvvmCross setup for the Android app. It creates the shared core App with this assembly and
 * Android-only configuration, extends the view-model-to-view map and hands it to both the
 * MvvmCross views container and the navigation map. It configures the Adobe mobile SDK early and
 * starts analytics late. Configuration is loaded through the LoadDroidSpecificConfig callback that
 * CreateApp passes to the app.
 */
using System;
using System.Collections.Generic;

using MvvmCross.ViewModels;

using Bellalin.Mobile.Models;

using Bellalin.Mobile.Application.Support.Mvx.Droid.Setup;

using Bellalin.Mobile.ViewModels.Navigation;

using SolsaVia.Core;
using SolsaVia.Core.ViewModels;
using SolsaVia.Core.ViewModels.Products;
using SolsaVia.Core.ViewModels.Terms;
using SolsaVia.Core.ViewModels.Settings;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Core.ViewModels.Privacy;
using SolsaVia.Core.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using MvvmCross;
using MvvmCross.Views;
using Bellalin.Mobile.Application.Support.Configuration;
using System.Reflection;
using Bellalin.Mobile.Application.Support.Configuration.Secure.Models;
using Com.Adobe.Marketing.Mobile;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Injection.Container;

namespace SolsaVia.Droid
{
    public class Setup<TApplication> : BaseMvxDroidSetup<TApplication>
        where TApplication : class, IMvxApplication, new()
    {
        private const string AppConfigFilename = "app-config.json";
        /// <summary>
        /// Must match the "solsavia" scheme that InternalUriHandlerActivity registers, so the
        /// payment return is routed back into the app.
        /// </summary>
        private const string PaymentRedirectUrl = "solsavia://payment/redirect.complete";

        private const ConfigurationLocation ConfigLocation = ConfigurationLocation.Local;

        protected override IMvxApplication CreateApp()
        {
            var app = new Core.App();

            app.Setup(AssemblyLoader, Assembly.GetExecutingAssembly(), null);

            // Only the callback is passed here; when it runs is up to the core App.
            app.SetupPlatformSpecificConfig(LoadDroidSpecificConfig);

            return app;
        }

        protected override IDictionary<Type, Type> InitializeLookupDictionary()
        {
            // Entries are added to the base dictionary; Add throws ArgumentException if a view
            // model already has a mapping, so each type here must be new to it.
            var viewDictionary = base.InitializeLookupDictionary();

            // Several view models share one view: AppHelpViewModel and MoreViewModel both open
            // SettingsView.
            viewDictionary.Add(typeof(AppHelpViewModel), typeof(Views.Settings.SettingsView));
            viewDictionary.Add(typeof(MoreViewModel), typeof(Views.Settings.SettingsView));
            viewDictionary.Add(typeof(UpfrontTermsOfUseViewModel), typeof(Views.Terms.TermsOfUseView));
            viewDictionary.Add(typeof(AppAdditionalDetailListViewModel), typeof(Views.AppAdditionalDetailListView));
            viewDictionary.Add(typeof(MarketingInformationViewModel), typeof(Views.AppAdditionalDetailListView));
            viewDictionary.Add(typeof(SinglePaymentOnlineTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(SinglePaymentMyMoneyTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(MakePaymentsRegularPaymentTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(PensionManageTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(PensionDetailTabViewModel), typeof(Views.Pensions.PensionDetailElementTabContentView));
            viewDictionary.Add(typeof(YourPaymentBreakdownTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(LazyOperationElementBasedViewModel), typeof(SimpleListBasedElementView));
            viewDictionary.Add(typeof(SinglePaymentUnisureTabViewModel), typeof(Views.Pensions.PensionElementTabContentView));
            viewDictionary.Add(typeof(MyDrivePrivacyNoticeViewModel), typeof(Views.Privacy.PrivacyNoticeView));

            // The same dictionary feeds both the views container and the navigation map, so the
            // two stay in step.
            Mvx.IoCProvider.Resolve<IMvxViewsContainer>().AddAll(viewDictionary);
            Mvx.IoCProvider.Resolve<INavigationMap>().SetMap(viewDictionary);

            return viewDictionary;
        }

        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();

            // The Adobe core is given its wrapper type and the Application object here;
            // CustomApplication assigns that static in its constructor.
            ACPCore.SetWrapperType(WrapperType.Xamarin);
            ACPCore.Application = CustomApplication.Application;
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();

            // The null-conditional calls skip initialization when the proxy instance or the
            // tracker is null.
            var analytics = AppContainerProxy.Instance?.GetInstance<IAnalyticsTracker>();

            analytics?.Initialize();
        }

        private void LoadDroidSpecificConfig(IConfigurationLoader configLoader)
        {
            // Each section is read from the same local app-config.json for the Android platform.
            configLoader.LoadConfiguration<FirebaseConfiguration>(AppConfigFilename, Platform.Android, ConfigLocation);
            configLoader.LoadConfiguration<DiagnosticsConfiguration>(AppConfigFilename, Platform.Android, ConfigLocation);
            configLoader.LoadConfiguration<AbTestingConfiguration>(AppConfigFilename, Platform.Android, ConfigLocation);
            // Security and card payment settings are built in code rather than read from the file;
            // the payment redirect uses the solsavia scheme constant above.
            configLoader.LoadConfiguration(new SecurityConfiguration { IsSecure = true });

            configLoader.LoadConfiguration(new CardPaymentConfiguration
            {
                IsLiveEnvironment = true,
                RedirectUrl = PaymentRedirectUrl
            });
        }
    }
}
