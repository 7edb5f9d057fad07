/*
 * Serialises all database work through a one-slot semaphore, so at most one piece of work uses the
 * shared connection at a time. Run waits for the slot, opens the connection through the factory on
 * first need, and runs the work on the thread pool. Inspect builds on Run, migrating inside a
 * transaction that also writes the new version. ResetConnection takes the same slot, so it waits
 * for any running work before it closes the connection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SQLite;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// Opens the connection on first use and runs work on it one piece at a time, off the calling
    /// thread. The schema version is SQLite's user_version.
    /// </summary>
    public class SqliteDatabase : ISqlite, IDisposable
    {
        private readonly INativeSqliteConnectionFactory _connectionFactory;
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private SQLiteConnection _connection;

        public SqliteDatabase(INativeSqliteConnectionFactory connectionFactory)
        {
            _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
        }

        public Task Inspect(int requiredVersion, Func<ISqlConnection, int, bool> migration)
        {
            if (migration == null) throw new ArgumentNullException(nameof(migration));
            return Run(connection =>
            {
                var raw = ((SqlConnection)connection).Raw;
                var currentVersion = raw.ExecuteScalar<int>("PRAGMA user_version");
                // Already current: with a stored version of 3 and a required version of 2 or 3,
                // nothing runs and false is returned.
                if (currentVersion >= requiredVersion)
                    return false;
                var migrated = false;
                // An exception from the migration rolls the transaction back and propagates. A
                // false result commits the migration's changes but keeps the old version, so the
                // migration runs again on the next Inspect.
                raw.RunInTransaction(() =>
                {
                    migrated = migration(connection, currentVersion);
                    if (migrated)
                        raw.Execute($"PRAGMA user_version = {requiredVersion}");
                });
                return migrated;
            });
        }

        public async Task<T> Run<T>(Func<ISqlConnection, T> work)
        {
            if (work == null) throw new ArgumentNullException(nameof(work));
            // The slot is not re-entrant: work that calls Run or ResetConnection on this same
            // instance waits on itself.
            await _lock.WaitAsync().ConfigureAwait(false);
            try
            {
                return await Task.Run(() =>
                {
                    _connection ??= _connectionFactory.CreateConnection();
                    return work(new SqlConnection(_connection));
                }).ConfigureAwait(false);
            }
            finally
            {
                _lock.Release();
            }
        }

        public void ResetConnection()
        {
            _lock.Wait();
            try
            {
                _connection?.Dispose();
                _connection = null;
            }
            finally
            {
                _lock.Release();
            }
        }

        public void Dispose() => ResetConnection();
    }
}
