/*
 * Sets up the application at launch. Initialize runs the data migration to completion, registers
 * AppStart as the custom start, and initializes the chart and image loader components. Startup
 * then reports an app-launch activity and, when the detection behavior lists
 * MobileApp.BellalinDrive, sends an installed-apps analytics action. LoadAppConfiguration
 * registers each configuration section from one JSON source in the device assembly, adds crypto
 * and key-generation settings built from constants, and finally passes the loader to the callback
 * stored by SetupPlatformSpecificConfig. That callback is read only there, so it must be set
 * before configuration loads to take effect.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Configuration.Models.Crypto;
using Bellalin.Mobile.Application.Support.Configuration.Secure.Models;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Mvx.App;
using Bellalin.Mobile.Components.Charts;
using Bellalin.Mobile.Components.Images;
using Bellalin.Mobile.Models.Apps;
using SolsaVia.Core.Behaviors;
using SolsaVia.Core.Behaviors.AppDetection;
using SolsaVia.Core.Models;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Core
{
    [ExcludeFromCodeCoverage]
    public class App : BaseMvxApplication
    {
        /// <summary>
        /// These constants are not read from the JSON source; they feed the crypto and
        /// key-generation configurations built in LoadAppConfiguration.
        /// </summary>
        const string InitialVector = "IV_PLACEHOLDER00";
        const int KeyDerivationRounds = 2;
        const string Password = "PASSWORD_PLACEHOLDER";
        const string Salt = "SALT_PLACEHOLDER";

        /// <summary>
        /// Every file-backed section comes from this one source at ConfigLocation; sections differ
        /// only by type or, for background triggers, by a named key.
        /// </summary>
        const string AppConfigurationSource = "app-config.json";
        const ConfigurationLocation ConfigLocation = ConfigurationLocation.DeviceAssembly;

        /// <summary>
        /// Set by SetupPlatformSpecificConfig and invoked last in LoadAppConfiguration; it stays
        /// null if never set, and then no platform step runs.
        /// </summary>
        Action<IConfigurationLoader> _platformSpecificConfig;

        public override void Initialize()
        {
            // Runs before any service is resolved from AppContainerProxy below.
            base.Initialize();

            IMigrationService migration = AppContainerProxy.Instance.GetInstance<IMigrationService>();
            // Blocks until the async migration finishes, so AppStart registration and component
            // setup happen only after it; an exception from Migrate surfaces here wrapped in an
            // AggregateException by Wait.
            Task.Run(async () => await migration.Migrate()).Wait();

            RegisterCustomAppStart<AppStart>();

            ChartComponent.Initialize(LicenseKeyStrings.SyncfusionLicenseKey);

            IImageLoaderComponent imageLoaderComponent = AppContainerProxy.Instance.GetInstance<IImageLoaderComponent>();
            imageLoaderComponent.Initialize();
        }

        public override async Task Startup()
        {
            await base.Startup();

            // Awaited before ReportInstalledApps, so the launch activity is reported before the
            // installed-apps check runs.
            await AppContainerProxy.Instance.GetInstance<IUserActivityMonitoringBehavior>().OnUserActivityChange(UserActivityType.AppLaunch);
            ReportInstalledApps();
        }

        /// <summary>
        /// Only stores the callback; it is not invoked until LoadAppConfiguration runs.
        /// </summary>
        public override void SetupPlatformSpecificConfig(Action<IConfigurationLoader> platformSpecificConfig) => _platformSpecificConfig = platformSpecificConfig;

        protected override void LoadAppConfiguration(IConfigurationLoader configLoader)
        {
            configLoader.LoadConfiguration<ServerConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<AppConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<OAuthConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<SessionConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<DatabaseConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<SsoConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<AppReviewConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<MyDriveSecureConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<MyDriveConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<AnalyticsConfiguration>(AppConfigurationSource, ConfigLocation);
            configLoader.LoadConfiguration<QualtricsConfiguration>(AppConfigurationSource, ConfigLocation);
            // Built in code from the AES algorithm and InitialVector instead of being read from
            // the file.
            configLoader.LoadConfiguration(new CryptoConfiguration(CryptoAlgorithm.Aes, InitialVector));
            // The same type is loaded five times, each under a different named section key, so
            // each background behavior gets its own trigger settings.
            configLoader.LoadConfiguration<BackgroundBehaviorTriggerConfiguration>(AppConfigurationSource, "ProductsSyncBackgroundBehavior", ConfigLocation);
            configLoader.LoadConfiguration<BackgroundBehaviorTriggerConfiguration>(AppConfigurationSource, "TailoredOfferSyncBackgroundBehavior", ConfigLocation);
            configLoader.LoadConfiguration<BackgroundBehaviorTriggerConfiguration>(AppConfigurationSource, "PlatformAccountRetrievalBackgroundBehavior", ConfigLocation);
            configLoader.LoadConfiguration<BackgroundBehaviorTriggerConfiguration>(AppConfigurationSource, "PensionSnapshotBackgroundBehavior", ConfigLocation);
            configLoader.LoadConfiguration<BackgroundBehaviorTriggerConfiguration>(AppConfigurationSource, "CustomerMessagesRetrievalBackgroundBehavior", ConfigLocation);

            // Keys are derived with SHA-256 over Salt and Password for KeyDerivationRounds (2)
            // rounds.
            var keyGenConfig = new KeyGenerationConfiguration(Salt, Password, CryptoHashAlgorithm.Sha256, KeyDerivationRounds);
            configLoader.LoadConfiguration(keyGenConfig);

            // Runs after all shared sections, so a platform callback can add to them; the
            // null-conditional skips it when none was supplied.
            _platformSpecificConfig?.Invoke(configLoader);
        }

        void ReportInstalledApps()
        {
            IAppDetectionBehavior appDetectionBehavior = AppContainerProxy.Instance.GetInstance<IAppDetectionBehavior>();
            var installedApps = appDetectionBehavior.DetectApps();

            // Reports only when the drive app is among the detected apps; otherwise nothing is
            // sent.
            if (installedApps.Contains(MobileApp.BellalinDrive))
            {
                var contextData = new System.Collections.Generic.Dictionary<string, object>
                {
                    { AppStartTags.InstalledAppsContextDataKeyApps, AppStartTags.InstalledAppsContextDataValueDrive }
                };
                IAnalyticsTracker analyticsTracker = AppContainerProxy.Instance.GetInstance<IAnalyticsTracker>();
                analyticsTracker.ReportUserAction(AppStartTags.InstalledAppsActionTag, contextData);
            }
        }
    }
}
