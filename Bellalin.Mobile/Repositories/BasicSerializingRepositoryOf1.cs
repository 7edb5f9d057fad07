using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Data;
using Newtonsoft.Json;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// Keeps one record as JSON (Newtonsoft) in the device's key-value store, keyed by the model's
    /// type name, so it survives restarts. Get yields a new default record while none is stored or
    /// the stored JSON can no longer be read, so callers always get an object to read.
    /// </summary>
    public class BasicSerializingRepository<T> : IBasicRepository<T> where T : class
    {
        private const string KeyPrefix = "BasicSerializingRepository.";

        // One lock per model type: every repository of T shares the same entries.
        private static readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);

        private readonly IKeyValueStore _keyValueStore;

        public BasicSerializingRepository(IKeyValueStore keyValueStore)
        {
            _keyValueStore = keyValueStore;
        }

        public async Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : T, new()
        {
            return (await Read<TDerivedModel>()).Found;
        }

        public async Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : T, new()
        {
            (bool found, TDerivedModel model) = await Read<TDerivedModel>();
            return found ? model : new TDerivedModel();
        }

        public async Task<bool> Remove<TDerivedModel>() where TDerivedModel : T, new()
        {
            await Lock.WaitAsync();
            try
            {
                _keyValueStore.Remove(KeyFor<TDerivedModel>());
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

            string json = JsonConvert.SerializeObject(model);

            await Lock.WaitAsync();
            try
            {
                _keyValueStore.PutString(KeyFor<TDerivedModel>(), json);
                return true;
            }
            finally
            {
                Lock.Release();
            }
        }

        private async Task<(bool Found, TDerivedModel Model)> Read<TDerivedModel>() where TDerivedModel : T, new()
        {
            string json;
            await Lock.WaitAsync();
            try
            {
                json = _keyValueStore.GetString(KeyFor<TDerivedModel>(), null);
            }
            finally
            {
                Lock.Release();
            }

            if (string.IsNullOrEmpty(json))
            {
                return (false, default);
            }

            try
            {
                TDerivedModel model = JsonConvert.DeserializeObject<TDerivedModel>(json);
                return (model != null, model);
            }
            catch (JsonException)
            {
                // Data written by an incompatible model version counts as absent.
                return (false, default);
            }
        }

        private static string KeyFor<TDerivedModel>() => KeyPrefix + typeof(TDerivedModel).FullName;
    }
}
