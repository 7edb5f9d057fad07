using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories.Migrations;

namespace Bellalin.Mobile.Repositories.User.Migrations
{
    /// <summary>
    /// Earlier app versions kept UserActivity as a row of the local database; it now lives in its
    /// serializing repository. A stored row is moved there (unless the repository already holds a
    /// record) and the old rows are deleted.
    /// </summary>
    public class UserActivityMigration : IRepositoryMigration
    {
        private readonly IDataStore _dataStore;
        private readonly IBasicRepository<UserActivity> _repository;

        public UserActivityMigration(IDataStore dataStore, IBasicRepository<UserActivity> repository)
        {
            _dataStore = dataStore;
            _repository = repository;
        }

        public async Task Migrate()
        {
            IList<UserActivity> rows;
            try
            {
                rows = await _dataStore.Read<UserActivity>();
            }
            catch (DataStoreException)
            {
                // No table from an earlier version: nothing to move.
                return;
            }

            UserActivity stored = rows?.FirstOrDefault();
            if (stored == null)
            {
                return;
            }

            if (!await _repository.DoesExist<UserActivity>())
            {
                await _repository.Update(stored);
            }

            await _dataStore.Delete<UserActivity>();
        }
    }
}
