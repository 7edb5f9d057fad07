using System.Threading.Tasks;

namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// Holds one record in memory for the life of the process. Get yields null while nothing of the
    /// requested type is held.
    /// </summary>
    public class BasicInMemoryRepository<T> : IBasicRepository<T> where T : class
    {
        private readonly object _lock = new object();
        private T _model;

        public Task<bool> DoesExist<TDerivedModel>() where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                return Task.FromResult(_model is TDerivedModel);
            }
        }

        public Task<TDerivedModel> Get<TDerivedModel>() where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                return Task.FromResult(_model is TDerivedModel model ? model : default);
            }
        }

        public Task<bool> Remove<TDerivedModel>() where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                // Only a record of the requested type is removed; another derived type stays held.
                if (_model is TDerivedModel)
                {
                    _model = null;
                }

                return Task.FromResult(true);
            }
        }

        public Task<bool> Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                _model = model;
                return Task.FromResult(true);
            }
        }
    }
}
