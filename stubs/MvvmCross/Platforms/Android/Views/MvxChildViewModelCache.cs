// Stand-in of MvvmCross (small working replacement): view model instances waiting for the view that will show them.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// An Intent can only carry plain values, so the presenter leaves the view model instance here
    /// and puts its key in the Intent; the activity takes it out when it is created.
    /// </summary>
    public interface IMvxChildViewModelCache
    {
        int Cache(IMvxViewModel viewModel);
        IMvxViewModel Get(int index);
        void Remove(int index);
        bool Exists(Type viewModelType);
    }

    public class MvxChildViewModelCache : IMvxChildViewModelCache
    {
        readonly Dictionary<int, IMvxViewModel> _viewModels = new Dictionary<int, IMvxViewModel>();
        int _next;

        public int Cache(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            lock (_viewModels)
            {
                var index = ++_next;
                _viewModels[index] = viewModel;
                return index;
            }
        }

        public IMvxViewModel Get(int index)
        {
            lock (_viewModels)
                return _viewModels.TryGetValue(index, out var viewModel) ? viewModel : null;
        }

        public void Remove(int index)
        {
            lock (_viewModels)
                _viewModels.Remove(index);
        }

        public bool Exists(Type viewModelType)
        {
            lock (_viewModels)
                return _viewModels.Values.Any(vm => vm.GetType() == viewModelType);
        }
    }
}
