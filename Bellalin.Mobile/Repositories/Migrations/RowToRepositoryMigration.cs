using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data;

namespace Bellalin.Mobile.Repositories.Migrations
{
    /// <summary>
    /// Earlier app versions kept some models as a row of the local database; they now live in their
    /// serializing repository. A stored row is moved there (unless the repository already holds a
    /// record) and the old rows are deleted.
    /// </summary>
    public abstract class RowToRepositoryMigration<T> : IRepositoryMigration where T : new()
    {
        private readonly IDataStore _dataStore;
        private readonly IBasicRepository<T> _repository;

        protected RowToRepositoryMigration(IDataStore dataStore, IBasicRepository<T> repository)
        {
            _dataStore = dataStore;
            _repository = repository;
        }

        public async Task Migrate()
        {
            IList<T> rows;
            try
            {
                rows = await _dataStore.Read<T>();
            }
            catch (DataStoreException)
            {
                // No table from an earlier version: nothing to move.
                return;
            }

            T stored = rows == null ? default : rows.FirstOrDefault();
            if (stored == null)
            {
                return;
            }

            if (!await _repository.DoesExist<T>())
            {
                await _repository.Update(stored);
            }

            await _dataStore.Delete<T>();
        }
    }
}
