/*
 * Resolves the database file's path once, at construction, from the configured name and the given
 * folder. Opening connections and deleting the file both use that fixed path.
 */
using System;
using System.IO;
using Bellalin.Mobile.Application.Support.Configuration;
using SQLite;

namespace Bellalin.Mobile.Components.Data.Sqlite.Connection
{
    /// <summary>
    /// The database is the file DatabaseConfiguration.DatabaseName in the given folder (the
    /// platform's app data folder). The file is not encrypted: the SQLite that sqlite-net-pcl
    /// bundles has no cipher.
    /// </summary>
    public class FileSqliteConnectionFactory : INativeSqliteConnectionFactory
    {
        private readonly string _databasePath;

        public FileSqliteConnectionFactory(DatabaseConfiguration databaseConfiguration, string folder)
        {
            if (databaseConfiguration == null) throw new ArgumentNullException(nameof(databaseConfiguration));
            // An empty name would make Path.Combine return the folder itself as the database path,
            // so blank names are rejected.
            if (string.IsNullOrWhiteSpace(databaseConfiguration.DatabaseName))
                throw new ArgumentException("The database configuration names no database", nameof(databaseConfiguration));
            if (string.IsNullOrWhiteSpace(folder)) throw new ArgumentNullException(nameof(folder));
            _databasePath = Path.Combine(folder, databaseConfiguration.DatabaseName);
        }

        public string DatabasePath => _databasePath;

        public SQLiteConnection CreateConnection()
        {
            // Creates the folder if it is missing and does nothing if it exists. SQLite's Create
            // flag makes the file, but not the folders above it.
            Directory.CreateDirectory(Path.GetDirectoryName(_databasePath));
            // FullMutex opens the connection in serialized mode, so SQLite locks it itself when
            // several threads share it.
            return new SQLiteConnection(_databasePath,
                SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
        }

        public void RecycleDatabase()
        {
            // When no file exists, the call does nothing.
            if (File.Exists(_databasePath))
                File.Delete(_databasePath);
        }
    }
}
