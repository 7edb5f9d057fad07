using SQLite;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// Opens the app's database file, where the platform keeps app data.
    /// </summary>
    public interface INativeSqliteConnectionFactory
    {
        SQLiteConnection CreateConnection();

        /// <summary>
        /// Deletes the database file, so the next connection starts an empty database.
        /// </summary>
        void RecycleDatabase();
    }
}
