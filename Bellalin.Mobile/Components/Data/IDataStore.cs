using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Components.Data
{
    /// <summary>
    /// The local (SQLite) database, one table per model type. Failures surface as
    /// DataStoreException.
    /// </summary>
    public interface IDataStore
    {
        /// <summary>
        /// Creates T's table, or adds the columns it lacks.
        /// </summary>
        Task Create<T>() where T : new();

        /// <summary>
        /// Inserts a row.
        /// </summary>
        Task Create<T>(T item) where T : new();

        Task<IList<T>> Read<T>() where T : new();

        Task<IList<T>> Read<T>(Expression<Func<T, bool>> predicate) where T : new();

        /// <summary>
        /// Deletes every row of T's table.
        /// </summary>
        Task Delete<T>() where T : new();
    }
}
