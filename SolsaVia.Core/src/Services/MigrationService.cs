using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Crypto;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Components.Data.Secure;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Diagnostics.Error;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.Services
{
    /// <summary>
    /// A service to migrate user data stored before the data storage key was introduced
    /// </summary>
    [Obsolete("This can be removed once the UserService has been migrated to an IRepository implementation")]
    public class MigrationService : IMigrationService
    {
        private readonly ISqlite _sqlite;
        private readonly IDataStore _dataStore;
        private readonly ICrypto _crypto;
        private readonly IDiagnosticsTracker _diagnosticsTracker;
        private readonly INativeSqliteConnectionFactory _nativeSqliteConnectionFactory;
        private readonly ISecureStorage _secureStorage;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sqlite"><see cref="ISqlite" /></param>
        /// <param name="dataStore"><see cref="IDataStore"/></param>
        /// <param name="crypto"><see cref="ICrypto"/></param>
        /// <param name="diagnosticsTracker"><see cref="IDiagnosticsTracker"/></param>
        /// <param name="nativeSqliteConnectionFactory"><see cref="INativeSqliteConnectionFactory"/></param>
        /// <param name="secureStorage"><see cref="ISecureStorage"/></param>
        public MigrationService(ISqlite sqlite,
            IDataStore dataStore,
            ICrypto crypto,
            IDiagnosticsTracker diagnosticsTracker,
            INativeSqliteConnectionFactory nativeSqliteConnectionFactory,
            ISecureStorage secureStorage)
        {
            _sqlite = sqlite;
            _dataStore = dataStore;
            _crypto = crypto;
            _diagnosticsTracker = diagnosticsTracker;
            _nativeSqliteConnectionFactory = nativeSqliteConnectionFactory;
            _secureStorage = secureStorage;
        }

        /// <inheritdoc />
        public async Task Migrate()
        {
            try
            {
                // Both tables are created first so the inspection pass can read the User table
                // even on a fresh install with no data.
                await _dataStore.Create<AppSetting>();
                await _dataStore.Create<User>();
                // Runs PerformMigration against version 1 of the database. The migration always
                // reports success.
                await _sqlite.Inspect(1, PerformMigration);
            }
            catch (SecureStorageException ex)
            {
                // A SecureStorageException from table creation or the migration lands here. The
                // database is then discarded rather than retried.
                IErrorTracker errorTracker = _diagnosticsTracker.GetErrorTracker();

                errorTracker?.TrackError(ex, null);

                // The inner exception is tracked on its own so the underlying storage cause is
                // recorded as well.
                if (ex.InnerException != null)
                {
                    errorTracker?.TrackError(ex.InnerException, null);
                }

                RecycleDatabase();
            }
        }

        /// <summary>
        /// Only the first stored user is kept. All User rows are deleted and that one is
        /// re-inserted, so duplicate rows collapse to one. With no rows nothing is changed.
        /// </summary>
        private bool PerformMigration(ISqlConnection connection, int currentVersion)
        {
            //Get the user if they exist (they might not if they haven't logged in)
            List<User> users = connection.Table<User>().ToList();

            if (users.Any() && users.FirstOrDefault().UsernameEncrypted.IsNotNullOrWhitespace())
            {
                //Check to see if the username was encrypted as a pre data storage key build
                User migratedUser = users.FirstOrDefault();
                connection.DeleteAll<User>();

                // The name held in UsernameEncrypted is copied into Username before the row is
                // written back.
                migratedUser.Username = migratedUser.UsernameEncrypted;
                
                //Write back to the table as the data storage key available here
                connection.Insert(migratedUser);
            }
            else if (users.Any())
            {
                //Remove the old user
                User migratedUser = users.FirstOrDefault();
                connection.DeleteAll<User>();

                EncryptedData encryptedData = _crypto.Encrypt(migratedUser.Username);
                
                //Write back to the table as the data storage key will work for us now
                connection.Insert(migratedUser);
            }
            return true;
        }

        /// <summary>
        /// Order matters: the cached connection is reset before the database is recycled and the
        /// key removed, so the next connection is opened with a newly generated key.
        /// </summary>
        private void RecycleDatabase()
        {
            //Normally the data storage key is cached, therefore we need to reset the connection to pick up this newly generated key
            _sqlite.ResetConnection();
            _nativeSqliteConnectionFactory.RecycleDatabase();
            _secureStorage.Delete("DataStoreKeySecureStorageItemName");
        }
    }
}
