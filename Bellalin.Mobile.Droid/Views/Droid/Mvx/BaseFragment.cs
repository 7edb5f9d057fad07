using Android.OS;
using Android.Views;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Mvx;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Bellalin.Mobile.Views.Droid.Mvx
{
    /// <summary>
    /// Base fragment of the framework's pages: a TViewModel, its binder and binding builder (the
    /// bindings end with the fragment's view) and the page title its host shows.
    /// </summary>
    public class BaseFragment<TViewModel> : MvxFragment<TViewModel>
        where TViewModel : BaseViewModel
    {
        private ViewBinder<TViewModel, BaseFragment<TViewModel>> _binder;
        private BindingBuilder _bindingBuilder;

        public ViewBinder<TViewModel, BaseFragment<TViewModel>> Binder
            => _binder ?? (_binder = new ViewBinder<TViewModel, BaseFragment<TViewModel>>(() => ViewModel, () => this));

        public BindingBuilder BindingBuilder => _bindingBuilder ?? (_bindingBuilder = new BindingBuilder(Binder, () => ViewModel));

        /// <summary>The page's title (for a tab or the host's toolbar).</summary>
        protected virtual string Title => null;

        public string PageTitle => Title;

        public override void OnDestroyView()
        {
            _binder?.Dispose();
            _binder = null;
            _bindingBuilder = null;
            base.OnDestroyView();
        }
    }
}
