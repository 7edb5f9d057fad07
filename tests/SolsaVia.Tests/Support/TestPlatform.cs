/*
 * Boots the core App for tests the way the Android setup would, with temp-folder and in-memory
 * platform services in place of the device's. TestPlatform makes a unique temp folder and
 * publishes itself in the static Current; StartApp then runs a Setup whose CreateApp sets up the
 * App with this platform as its assembly loader and loads the Android sections of app-config.json.
 * TestPlatformModule, found through that loader, reads Current to point the SQLite factory at the
 * folder and registers dictionary-backed stores and an error sink that appends to ReportedErrors.
 * A platform must therefore be constructed before StartApp, and the module sees only the most
 * recently constructed one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.Crash;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Application.Support.Mvx.App;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Components.Data.Secure;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using Bellalin.Mobile.Components.Images;
using Bellalin.Mobile.Models;
using MvvmCross.Core;
using MvvmCross.ViewModels;
using SolsaVia.Core;

namespace SolsaVia.Tests.Support
{
    /// <summary>
    /// Starts the core App as the Android Setup does (Setup, the platform's configuration, then
    /// Initialize), with the device's platform services standing in for Android's: a fresh
    /// app-data folder holds the SQLite database.
    /// </summary>
    public sealed class TestPlatform : IAssemblyLoader, IDisposable
    {
        const string AppConfigFilename = "app-config.json";

        public TestPlatform()
        {
            // The "N" format gives 32 hex digits with no dashes, so each platform gets its own
            // folder and no database carries over from another test.
            AppDataFolder = Path.Combine(Path.GetTempPath(), "solsavia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppDataFolder);
            // The module has no reference to the platform, so it picks up this value during
            // registration; constructing a second platform before the first calls StartApp would
            // redirect that first app to the second's folder and error list.
            Current = this;
        }

        public static TestPlatform Current { get; private set; }

        public string AppDataFolder { get; }

        public List<Exception> ReportedErrors { get; } = new List<Exception>();

        public App StartApp()
        {
            // Initialize on MvxSetup is what calls CreateApp below, so Application is set only
            // after it returns.
            var setup = new Setup(this);
            setup.Initialize();
            return (App)setup.Application;
        }

        /// <summary>What the Android Setup does for MvvmCross: CreateApp as SolsaVia.Droid.Setup writes it.</summary>
        class Setup : MvxSetup
        {
            readonly TestPlatform _platform;

            public Setup(TestPlatform platform) => _platform = platform;

            protected override IMvxApplication CreateApp()
            {
                var app = new App();
                app.Setup(_platform, typeof(TestPlatform).Assembly, new InjectionConfiguration());
                // The method group is handed over, and the App calls it with its configuration
                // loader.
                app.SetupPlatformSpecificConfig(_platform.LoadDroidSpecificConfig);
                return app;
            }
        }

        public IEnumerable<Assembly> LoadAssemblies() => new[] { typeof(TestPlatform).Assembly };

        /// <summary>
        /// Reads the three Android-specific sections from the local app-config.json, the file whose
        /// launch counts the start-up prompt tests depend on.
        /// </summary>
        void LoadDroidSpecificConfig(IConfigurationLoader configLoader)
        {
            configLoader.LoadConfiguration<FirebaseConfiguration>(AppConfigFilename, Platform.Android, ConfigurationLocation.Local);
            configLoader.LoadConfiguration<DiagnosticsConfiguration>(AppConfigFilename, Platform.Android, ConfigurationLocation.Local);
            configLoader.LoadConfiguration<AbTestingConfiguration>(AppConfigFilename, Platform.Android, ConfigurationLocation.Local);
        }

        public void Dispose()
        {
            // The recursive delete also removes the database files the app wrote into the folder.
            Directory.Delete(AppDataFolder, true);
        }
    }

    /// <summary>The platform module of the test device, found through TestPlatform's assembly loader.</summary>
    public class TestPlatformModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            var platform = TestPlatform.Current;
            container.RegisterInstance<INativeSqliteConnectionFactory>(
                new FileSqliteConnectionFactory(container.GetInstance<DatabaseConfiguration>(), platform.AppDataFolder));
            container.RegisterInstance<IKeyValueStore>(new MemoryKeyValueStore());
            container.RegisterInstance<ISecureStorage>(new MemorySecureStorage());
            container.RegisterInstance<IDiagnosticsSink>(new ErrorListSink(platform.ReportedErrors));
            container.RegisterInstance<IImageLoaderComponent>(new ImageLoader());
        }

        class MemoryKeyValueStore : IKeyValueStore
        {
            readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            /// <summary>
            /// A missing key yields the caller's default rather than failing.
            /// </summary>
            public string GetString(string key, string defaultValue) => _values.TryGetValue(key, out var value) ? value : defaultValue;

            public void PutString(string key, string value) => _values[key] = value;

            /// <summary>
            /// Removing an absent key does nothing.
            /// </summary>
            public void Remove(string key) => _values.Remove(key);
        }

        class MemorySecureStorage : ISecureStorage
        {
            readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            /// <summary>
            /// A missing key yields null, as there is no default to fall back on.
            /// </summary>
            public string Get(string key) => _values.TryGetValue(key, out var value) ? value : null;

            public void Set(string key, string value) => _values[key] = value;

            public void Delete(string key) => _values.Remove(key);
        }

        class ErrorListSink : IDiagnosticsSink
        {
            readonly List<Exception> _errors;

            public ErrorListSink(List<Exception> errors) => _errors = errors;

            /// <summary>
            /// Only the exception is kept; the additional data is dropped.
            /// </summary>
            public void ReportError(Exception exception, IDictionary<string, string> additionalData) => _errors.Add(exception);

            public void ReportOperation(string operationName, DateTimeOffset startedAt, TimeSpan duration)
            {
            }

            public void ReportSessionMetaData(string key, string value)
            {
            }

            /// <summary>
            /// Every previous session is reported as not crashed, so each launch counts as
            /// crash-free.
            /// </summary>
            public Task<PreviousSessionCrashStatus> GetPreviousSessionCrashStatus() => Task.FromResult(PreviousSessionCrashStatus.NotCrashed);
        }

        class ImageLoader : IImageLoaderComponent
        {
            public void Initialize()
            {
            }
        }
    }
}
