using System;
using Bellalin.Mobile.Components.Data.Sqlite.Connection;

namespace Bellalin.Mobile.Repositories.Migrations
{
    public class SqlMigrationOperations : ISqlMigrationOperations
    {
        public bool TryUpdateTableSchema<T>(ISqlConnection connection, out Exception error) where T : new()
        {
            error = null;
            try
            {
                // sqlite-net creates a missing table and adds columns that the model has and the
                // table lacks; existing rows keep their values.
                connection.CreateTable<T>();
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }
    }
}
