// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;
using MvvmCross.Exceptions;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>A later pairing for the same view model type replaces the earlier one.</summary>
    public class MvxViewsContainer : IMvxViewsContainer
    {
        readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType)
        {
            if (viewModelType == null) throw new ArgumentNullException(nameof(viewModelType));
            if (viewType == null) throw new ArgumentNullException(nameof(viewType));
            lock (_views)
                _views[viewModelType] = viewType;
        }

        public void Add<TViewModel, TView>() where TViewModel : IMvxViewModel => Add(typeof(TViewModel), typeof(TView));

        public void AddAll(IDictionary<Type, Type> viewModelViewLookup)
        {
            if (viewModelViewLookup == null) throw new ArgumentNullException(nameof(viewModelViewLookup));
            foreach (var pair in viewModelViewLookup)
                Add(pair.Key, pair.Value);
        }

        public Type GetViewType(Type viewModelType)
        {
            if (viewModelType == null) throw new ArgumentNullException(nameof(viewModelType));
            lock (_views)
            {
                // Only this dictionary is consulted here, whereas MvvmCross's own container also
                // tries its secondary and last-resort view finders before it gives up.
                if (_views.TryGetValue(viewModelType, out var viewType))
                    return viewType;
            }
            throw new MvxException("No view is registered for " + viewModelType.FullName);
        }
    }
}
