/*
 * Updates the SQLite table schemas for RegisteredUser, AppUser, AppSetting and User through the
 * storage's Inspect call, with a required version of 4. Inspect passes the connection and the
 * current version to PerformMigration, and PerformMigration returns its boolean result to Inspect.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using Bellalin.Mobile.Repositories.Migrations;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Users.Models;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Repositories.Migrations
{
    public class TableMigration : IRepositoryMigration
    {
        private const int RequiredVersion = 4;

        private readonly ISqlite _sqlStorage;
        private readonly ISqlMigrationOperations _sqlMigrationOperations;

        public TableMigration(ISqlite sqlStorage, ISqlMigrationOperations sqlMigrationOperations)
        {
            _sqlStorage = sqlStorage;
            _sqlMigrationOperations = sqlMigrationOperations;
        }

        public async Task Migrate()
        {
            await _sqlStorage.Inspect(RequiredVersion, PerformMigration);
        }

        private bool PerformMigration(ISqlConnection connection, int currentVersion)
        {
            var hasMigrated = false;
            // A current version of 0 skips every update and returns false. The && chain stops at
            // the first table that fails. If AppUser fails, for example, AppSetting and User are
            // not attempted and the result is false.
            if (currentVersion > 0)
            {
                hasMigrated = _sqlMigrationOperations.TryUpdateTableSchema<RegisteredUser>(
                                  connection, out _) &&
                              _sqlMigrationOperations.TryUpdateTableSchema<AppUser>(
                                  connection, out _) &&
                              _sqlMigrationOperations.TryUpdateTableSchema<AppSetting>(
                                  connection, out _) &&
                              _sqlMigrationOperations.TryUpdateTableSchema<User>(connection, out _);
            }

            return hasMigrated;
        }
    }
}
