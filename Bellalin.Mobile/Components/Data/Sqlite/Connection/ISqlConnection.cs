using SQLite;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// An open connection to the local database, handed to migrations and data store work.
    /// </summary>
    public interface ISqlConnection
    {
        TableQuery<T> Table<T>() where T : new();

        /// <summary>
        /// Creates T's table, or adds the columns it lacks.
        /// </summary>
        CreateTableResult CreateTable<T>() where T : new();

        int Insert(object item);

        int DeleteAll<T>();
    }
}
