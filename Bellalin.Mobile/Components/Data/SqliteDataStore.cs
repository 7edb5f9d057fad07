/*
 * Implements IDataStore by passing each operation as a small function to ISqlite.Run, so it shares
 * the one serialised connection. Run converts SQLiteException into DataStoreException, naming the
 * action and the type: a failed read of Address reports "Could not read Address: " followed by
 * SQLite's message. Other exceptions pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using SQLite;

namespace Bellalin.Mobile.Components.Data
{
    public class SqliteDataStore : IDataStore
    {
        private readonly ISqlite _sqlite;

        public SqliteDataStore(ISqlite sqlite)
        {
            _sqlite = sqlite ?? throw new ArgumentNullException(nameof(sqlite));
        }

        /// <summary>
        /// CreateTable's result is discarded; true only gives Run a result type.
        /// </summary>
        public Task Create<T>() where T : new()
            => Run<T, bool>("create the table of", connection =>
            {
                connection.CreateTable<T>();
                return true;
            });

        public Task Create<T>(T item) where T : new()
        {
            // Null arguments throw at once, before any database work is queued.
            if (item == null) throw new ArgumentNullException(nameof(item));
            return Run<T, int>("insert into", connection => connection.Insert(item));
        }

        public Task<IList<T>> Read<T>() where T : new()
            => Run<T, IList<T>>("read", connection => connection.Table<T>().ToList());

        public Task<IList<T>> Read<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));
            return Run<T, IList<T>>("read", connection => connection.Table<T>().Where(predicate).ToList());
        }

        public Task Delete<T>() where T : new()
            => Run<T, int>("delete from", connection => connection.DeleteAll<T>());

        private async Task<TResult> Run<T, TResult>(string what, Func<ISqlConnection, TResult> work)
        {
            try
            {
                return await _sqlite.Run(work).ConfigureAwait(false);
            }
            catch (SQLiteException e)
            {
                throw new DataStoreException($"Could not {what} {typeof(T).Name}: {e.Message}", e);
            }
        }
    }
}
