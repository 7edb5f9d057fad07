using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// Keeps one record per model type in its own table of the local (SQLite) data store. Get
    /// yields a new default record while none is stored, so callers always get an object to read.
    /// </summary>
    public class BasicSqliteRepository<T> : IBasicRepository<T> where T : class
    {
        // One lock per model type, so a concurrent Update cannot leave two rows behind.
        private static readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);

        private readonly IDataStore _dataStore;
        private readonly HashSet<System.Type> _createdTables = new HashSet<System.Type>();

        public BasicSqliteRepository(IDataStore dataStore)
        {
            _dataStore = dataStore;
        }

        public async Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : T, new()
        {
            return (await Read<TDerivedModel>()).Count > 0;
        }

        public async Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : T, new()
        {
            IList<TDerivedModel> rows = await Read<TDerivedModel>();
            return rows.Count > 0 ? rows[0] : new TDerivedModel();
        }

        public async Task<bool> Remove<TDerivedModel>() where TDerivedModel : T, new()
        {
            await Lock.WaitAsync();
            try
            {
                await EnsureTable<TDerivedModel>();
                await _dataStore.Delete<TDerivedModel>();
                return true;
            }
            finally
            {
                Lock.Release();
            }
        }

        public async Task<bool> Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : T, new()
        {
            if (model == null)
            {
                return await Remove<TDerivedModel>();
            }

            await Lock.WaitAsync();
            try
            {
                // The table holds a single record: the old one is replaced.
                await EnsureTable<TDerivedModel>();
                await _dataStore.Delete<TDerivedModel>();
                await _dataStore.Create(model);
                return true;
            }
            finally
            {
                Lock.Release();
            }
        }

        private async Task<IList<TDerivedModel>> Read<TDerivedModel>() where TDerivedModel : T, new()
        {
            await Lock.WaitAsync();
            try
            {
                await EnsureTable<TDerivedModel>();
                IList<TDerivedModel> rows = await _dataStore.Read<TDerivedModel>();
                return rows ?? new List<TDerivedModel>();
            }
            finally
            {
                Lock.Release();
            }
        }

        private async Task EnsureTable<TDerivedModel>() where TDerivedModel : T, new()
        {
            if (!_createdTables.Contains(typeof(TDerivedModel)))
            {
                await _dataStore.Create<TDerivedModel>();
                _createdTables.Add(typeof(TDerivedModel));
            }
        }
    }
}
