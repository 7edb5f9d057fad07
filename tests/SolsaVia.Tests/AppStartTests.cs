/*
 * Starts the app on a TestPlatform as the Android setup does, then checks the results. It looks at
 * the real container, the MvvmCross IoC provider and the SQLite file that the migrations created
 * in the platform's app data folder. AppCollection puts the app test classes into one collection
 * that runs with parallelization disabled, because they share the static
 * AppContainerProxy.Instance and Mvx.IoCProvider.
 */
using System.IO;
using System.Linq;
using Bellalin.Mobile.Application.Support.Injection.Container;
using MvvmCross;
using MvvmCross.ViewModels;
using SolsaVia.Core;
using SolsaVia.Core.Models;
using SolsaVia.Core.Services;
using SolsaVia.Tests.Support;
using SQLite;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>App.Initialize as the Android Setup runs it, with the real container.</summary>
    [Collection(AppCollection.Name)]
    public class AppStartTests
    {
        [Fact]
        public void InitializeRegistersEveryModuleRunsTheMigrationsAndRegistersTheAppStart()
        {
            using (var platform = new TestPlatform())
            {
                platform.StartApp();

                var container = AppContainerProxy.Instance;
                Assert.NotNull(container.GetInstance<IMigrationService>());
                Assert.IsType<AppStart>(Mvx.IoCProvider.Resolve<IMvxAppStart>());
                var database = Path.Combine(platform.AppDataFolder, "solsavia.db3");
                Assert.True(File.Exists(database));
                using (var connection = new SQLiteConnection(database))
                {
                    // The alias "AS Name" maps each table's name onto TableName.Name. The tables
                    // are expected to be named after the model classes User and AppSetting.
                    var tables = connection.Query<TableName>("SELECT name AS Name FROM sqlite_master WHERE type = 'table'").Select(t => t.Name).ToList();
                    Assert.Contains(nameof(User), tables);
                    Assert.Contains(nameof(AppSetting), tables);
                }
                // Any error reported during start fails the test, even if every registration above
                // succeeded.
                Assert.Empty(platform.ReportedErrors);
            }
        }

        class TableName
        {
            public string Name { get; set; }
        }
    }

    /// <summary>
    /// With DisableParallelization, this collection does not run in parallel with any other
    /// collection, and tests within a collection run one at a time.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AppCollection
    {
        public const string Name = "app";
    }
}
