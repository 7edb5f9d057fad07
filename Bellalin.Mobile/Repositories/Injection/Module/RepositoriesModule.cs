/*
 * Fills the container with the repositories, message helpers, migrations and start-up processes
 * that the rest of the framework resolves by interface. Stores are registered per model type, so
 * each model gets its own repository instance. Migrations and start-up processes are registered
 * under names, which lets several implementations of one interface live side by side;
 * RepositoryMigrationStartUpProcess walks those names. The developer-mode part adds a start-up
 * process that replaces registered configuration from saved changes.
 */
using Bellalin.Mobile.Application.Engine;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Bellalin.Mobile.Application.Support.Developer;
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories.Developer;
using Bellalin.Mobile.Repositories.Messages;
using Bellalin.Mobile.Repositories.Migrations;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Repositories.Models.Developer;
using Bellalin.Mobile.Repositories.User.Migrations;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using CustomerModel = Bellalin.Mobile.Models.Customer.Customer;

namespace Bellalin.Mobile.Repositories.Injection.Module
{
    /// <summary>
    /// The framework's local stores, one instance each (they hold state): session data in memory,
    /// the user's activity and decisions in the device key-value store, the app user and messages in
    /// the SQLite database. The app registers its own models' repositories itself.
    /// </summary>
    public class RepositoriesModule : IModule
    {
        /// <summary>
        /// Resolves to the class name, RepositoryMigrationStartUpProcess, and is the name of its
        /// start-up registration below.
        /// </summary>
        public const string RepositoryMigrationStartUpProcessName = nameof(RepositoryMigrationStartUpProcess);

        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            // Session data, lost when the process ends.
            container.LazyRegisterInstance<IBasicRepository<CustomerModel>, BasicInMemoryRepository<CustomerModel>>();
            // Held only in memory, so after a restart Get yields null until a new token is stored.
            container.LazyRegisterInstance<IBasicRepository<RefreshToken>, BasicInMemoryRepository<RefreshToken>>();
            // Each journey-state type gets its own instance and lock; removing one type's record
            // leaves the others held.
            container.LazyRegisterInstance<IBasicRepository<SnapshotEligiblePolicies>, BasicInMemoryRepository<SnapshotEligiblePolicies>>();
            container.LazyRegisterInstance<IBasicRepository<SnapshotSession>, BasicInMemoryRepository<SnapshotSession>>();
            container.LazyRegisterInstance<IBasicRepository<ManageBeneficiariesSession>, BasicInMemoryRepository<ManageBeneficiariesSession>>();
            container.LazyRegisterInstance<IBasicRepository<ReplaceVehicleQuote>, BasicInMemoryRepository<ReplaceVehicleQuote>>();
            container.LazyRegisterInstance<ISynchronousBasicRepository<SinglePaymentSession>, SynchronousBasicInMemoryRepository<SinglePaymentSession>>();
            container.LazyRegisterInstance<ISynchronousBasicRepository<OverviewDrivingJourneyAssessment>, SynchronousBasicInMemoryRepository<OverviewDrivingJourneyAssessment>>();

            // Kept on the device between runs.
            container.LazyRegisterInstance<IBasicRepository<UserActivity>, BasicSerializingRepository<UserActivity>>();
            // Stored as JSON keyed by the full type name, so renaming or moving these classes
            // leaves earlier data unread.
            container.LazyRegisterInstance<IBasicRepository<UserDecisions>, BasicSerializingRepository<UserDecisions>>();
            // A single-row table: each Update deletes the old row, then inserts the new one.
            container.LazyRegisterInstance<IBasicRepository<AppUser>, BasicSqliteRepository<AppUser>>();
            // Many-record stores, one table each; MessagesRepositoryOrchestrator reads and
            // replaces them together.
            container.LazyRegisterInstance<IRepository<Message>, SqliteRepository<Message>>();
            container.LazyRegisterInstance<IRepository<MessageAction>, SqliteRepository<MessageAction>>();

            container.LazyRegisterInstance<IMessagesRepositoryOrchestrator, MessagesRepositoryOrchestrator>();
            container.LazyRegisterInstance<IMessagesQueryFactory, MessagesQueryFactory>();
            container.LazyRegisterInstance<IPersonalizedGreetingProvider, PersonalizedGreetingProvider>();
            container.RegisterType<ICancellationTokenSourceProvider, CancellationTokenSourceProvider>();

            // Migrations of stored data, run at app start with the app's own (registered by name).
            container.RegisterType<ISqlMigrationOperations, SqlMigrationOperations>();
            // These names appear in the log when a migration fails.
            container.RegisterType<IRepositoryMigration, UserActivityMigration>("UserActivity");
            container.RegisterType<IRepositoryMigration, UserDecisionsMigration>("UserDecisions");
            container.RegisterType<IAppEngineStartUpProcess, RepositoryMigrationStartUpProcess>(RepositoryMigrationStartUpProcessName);

            // The changes repository and its start-up process are registered only when IfActive
            // runs this callback.
            DeveloperMode.IfActive(() =>
            {
                // Keyed by the full name of the type saved, so a subclass's changes are read back
                // only through that subclass.
                container.LazyRegisterInstance<IBasicRepository<DeveloperModeConfigChanges>, BasicSerializingRepository<DeveloperModeConfigChanges>>();
                // Closed over the base type, so it re-applies only records saved as
                // DeveloperModeConfigChanges itself; nameof drops the type argument, giving the
                // name DeveloperModeConfigChangesStartUpProcess.
                container.RegisterType<IAppEngineStartUpProcess, DeveloperModeConfigChangesStartUpProcess<DeveloperModeConfigChanges>>(
                    nameof(DeveloperModeConfigChangesStartUpProcess<DeveloperModeConfigChanges>));
            });
        }
    }
}
