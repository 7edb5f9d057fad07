using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// Keeps any number of records per model type in its own table of the local (SQLite) data store.
    /// </summary>
    public class SqliteRepository<T> : IRepository<T> where T : class
    {
        private static readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);

        private readonly IDataStore _dataStore;
        private readonly HashSet<Type> _createdTables = new HashSet<Type>();

        public SqliteRepository(IDataStore dataStore)
        {
            _dataStore = dataStore;
        }

        public async Task<IList<TDerivedModel>> Get<TDerivedModel>(Expression<Func<TDerivedModel, bool>> predicate = null)
            where TDerivedModel : T, new()
        {
            await Lock.WaitAsync();
            try
            {
                await EnsureTable<TDerivedModel>();
                IList<TDerivedModel> rows = predicate == null
                    ? await _dataStore.Read<TDerivedModel>()
                    : await _dataStore.Read(predicate);
                return rows ?? new List<TDerivedModel>();
            }
            finally
            {
                Lock.Release();
            }
        }

        public async Task<bool> Add<TDerivedModel>(IEnumerable<TDerivedModel> models) where TDerivedModel : T, new()
        {
            if (models == null)
            {
                return true;
            }

            await Lock.WaitAsync();
            try
            {
                await EnsureTable<TDerivedModel>();
                foreach (TDerivedModel model in models)
                {
                    await _dataStore.Create(model);
                }

                return true;
            }
            finally
            {
                Lock.Release();
            }
        }

        public async Task<bool> RemoveAll<TDerivedModel>() where TDerivedModel : T, new()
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
