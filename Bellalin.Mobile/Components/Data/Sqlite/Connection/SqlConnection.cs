using System;
using SQLite;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// Each call goes straight to the sqlite-net connection, and its exceptions pass through
    /// unchanged.
    /// </summary>
    public class SqlConnection : ISqlConnection
    {
        private readonly SQLiteConnection _connection;

        /// <summary>
        /// Holds no ownership: this wrapper never disposes the connection, and SqliteDatabase
        /// closes it.
        /// </summary>
        public SqlConnection(SQLiteConnection connection)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        /// <summary>
        /// The sqlite-net connection, for the framework's own data store work.
        /// </summary>
        internal SQLiteConnection Raw => _connection;

        public TableQuery<T> Table<T>() where T : new() => _connection.Table<T>();

        public CreateTableResult CreateTable<T>() where T : new() => _connection.CreateTable<T>();

        /// <summary>
        /// Returns the number of rows added, as sqlite-net reports it.
        /// </summary>
        public int Insert(object item) => _connection.Insert(item);

        public int DeleteAll<T>() => _connection.DeleteAll<T>();
    }
}
