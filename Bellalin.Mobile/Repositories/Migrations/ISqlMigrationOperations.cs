using System;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;

namespace Bellalin.Mobile.Repositories.Migrations
{
    public interface ISqlMigrationOperations
    {
        /// <summary>
        /// Brings the table of <typeparamref name="T"/> in line with the model: creates it when
        /// missing and adds the columns the model gained. False (with the error) when that fails.
        /// </summary>
        bool TryUpdateTableSchema<T>(ISqlConnection connection, out Exception error) where T : new();
    }
}
