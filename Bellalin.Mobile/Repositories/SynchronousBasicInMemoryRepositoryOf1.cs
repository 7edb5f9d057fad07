namespace Bellalin.Mobile.Repositories
{
    /// <summary>
    /// Holds one record in memory for the life of the process. Get yields null while nothing of the
    /// requested type is held.
    /// </summary>
    public class SynchronousBasicInMemoryRepository<T> : ISynchronousBasicRepository<T> where T : class
    {
        private readonly object _lock = new object();
        private T _model;

        public TDerivedModel Get<TDerivedModel>() where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                return _model is TDerivedModel model ? model : default;
            }
        }

        public bool Remove<TDerivedModel>() where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                if (_model is TDerivedModel)
                {
                    _model = null;
                }

                return true;
            }
        }

        public bool Update<TDerivedModel>(TDerivedModel model) where TDerivedModel : T, new()
        {
            lock (_lock)
            {
                _model = model;
                return true;
            }
        }
    }
}
