/*
 * Hands the database configuration to FileSqliteConnectionFactory together with
 * AndroidApp.FilesFolder, which creates that folder when it is absent.
 */
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Data.Sqlite.Droid.Connection
{
    /// <summary>The app's database file in the app-data folder (Context.FilesDir).</summary>
    public class DroidSqliteConnectionFactory : FileSqliteConnectionFactory
    {
        /// <summary>
        /// FilesFolder is read here, at construction, so the application context must already exist
        /// or AndroidApp.Context throws.
        /// </summary>
        public DroidSqliteConnectionFactory(DatabaseConfiguration databaseConfiguration)
            : base(databaseConfiguration, AndroidApp.FilesFolder)
        {
        }
    }
}
