using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// The app's open database connection, used by one piece of work at a time.
    /// </summary>
    public interface ISqlite
    {
        /// <summary>
        /// When the database's schema version is below the required one, runs the migration with
        /// the stored version (0 for a new database) and, when it reports success, records the
        /// required version.
        /// </summary>
        Task Inspect(int requiredVersion, Func<ISqlConnection, int, bool> migration);

        Task<T> Run<T>(Func<ISqlConnection, T> work);

        /// <summary>
        /// Closes the connection; the next use opens a new one.
        /// </summary>
        void ResetConnection();
    }
}
