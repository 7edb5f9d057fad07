using System;
using System.Collections.Generic;
using System.Linq;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    public class NavigationMap : INavigationMap
    {
        private readonly object _lock = new object();
        private Dictionary<Type, Type> _map = new Dictionary<Type, Type>();

        public IReadOnlyCollection<Type> ViewModelTypes
        {
            get
            {
                lock (_lock)
                {
                    return _map.Keys.ToList();
                }
            }
        }

        /// <summary>
        /// Replaces the whole map with a copy of the given one, so later changes to the caller's
        /// dictionary do not reach it.
        /// </summary>
        public void SetMap(IDictionary<Type, Type> viewModelToViewMap)
        {
            if (viewModelToViewMap == null)
            {
                throw new ArgumentNullException(nameof(viewModelToViewMap));
            }

            lock (_lock)
            {
                _map = new Dictionary<Type, Type>(viewModelToViewMap);
            }
        }

        public Type GetViewType(Type viewModelType)
        {
            if (viewModelType == null)
            {
                throw new ArgumentNullException(nameof(viewModelType));
            }

            lock (_lock)
            {
                return _map.TryGetValue(viewModelType, out var viewType) ? viewType : null;
            }
        }

        /// <summary>
        /// Throws when two registered view model types share the name, as the name alone cannot
        /// choose between them.
        /// </summary>
        public bool TryGetViewModelType(string viewModelName, out Type viewModelType)
        {
            lock (_lock)
            {
                var matches = _map.Keys.Where(type => type.Name == viewModelName).ToList();

                if (matches.Count > 1)
                {
                    throw new InvalidOperationException($"Several registered view models are named {viewModelName}");
                }

                viewModelType = matches.FirstOrDefault();
                return viewModelType != null;
            }
        }
    }
}
