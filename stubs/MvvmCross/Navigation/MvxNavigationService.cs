// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// The presenter is looked up (IMvxViewPresenter) at each call, so the platform can register it
    /// at any time. Without one, shown view models are kept in ViewModelStack and Close removes them.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        readonly IMvxIoCProvider _iocProvider;
        readonly List<IMvxViewModel> _stack = new List<IMvxViewModel>();

        public MvxNavigationService(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider ?? throw new ArgumentNullException(nameof(iocProvider));
        }

        /// <summary>The view models shown while no presenter is registered, oldest first.</summary>
        public IReadOnlyList<IMvxViewModel> ViewModelStack
        {
            get { lock (_stack) return _stack.ToArray(); }
        }

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), presentationBundle);

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null)
        {
            var viewModel = Create(viewModelType);
            viewModel.Prepare();
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter>
            => Navigate(typeof(TViewModel), param, presentationBundle);

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null)
        {
            var viewModel = Create(viewModelType);
            if (!(viewModel is IMvxViewModel<TParameter> withParameter))
                throw new MvxException(viewModelType.FullName + " does not take a parameter of type " + typeof(TParameter).FullName);
            viewModel.Prepare();
            withParameter.Prepare(param);
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            viewModel.Prepare();
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));
            if (_iocProvider.TryResolve<IMvxViewPresenter>(out var presenter))
                return presenter.Close(viewModel);
            lock (_stack)
                return Task.FromResult(_stack.Remove(viewModel));
        }

        /// <summary>Without a presenter only a close hint can be carried out.</summary>
        public Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint == null) throw new ArgumentNullException(nameof(hint));
            if (_iocProvider.TryResolve<IMvxViewPresenter>(out var presenter))
                return presenter.ChangePresentation(hint);
            if (hint is MvxClosePresentationHint close && close.ViewModelToClose != null)
                return Close(close.ViewModelToClose);
            return Task.FromResult(false);
        }

        IMvxViewModel Create(Type viewModelType)
        {
            if (viewModelType == null) throw new ArgumentNullException(nameof(viewModelType));
            if (!typeof(IMvxViewModel).IsAssignableFrom(viewModelType))
                throw new MvxException(viewModelType.FullName + " is not a view model (IMvxViewModel)");
            return (IMvxViewModel)_iocProvider.IoCConstruct(viewModelType);
        }

        /// <summary>Starts Initialize (not waited for: the view shows while it runs), then presents.</summary>
        Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            viewModel.InitializeTask = StartInitialize(viewModel);
            var request = new MvxViewModelInstanceRequest(viewModel, presentationBundle?.Data == null
                ? null : new Dictionary<string, string>(presentationBundle.Data));
            if (_iocProvider.TryResolve<IMvxViewPresenter>(out var presenter))
                return presenter.Show(request);
            // With no presenter nothing is shown and the view model is only added to the list;
            // MvvmCross hands each request to its view dispatcher.
            lock (_stack)
                _stack.Add(viewModel);
            return Task.FromResult(true);
        }

        static Task StartInitialize(IMvxViewModel viewModel)
        {
            Task task;
            try
            {
                task = viewModel.Initialize() ?? Task.CompletedTask;
            }
            catch (Exception e)
            {
                task = Task.FromException(e);
            }
            task.ContinueWith(t => Console.Error.WriteLine("MvvmCross: Initialize of " + viewModel.GetType().Name + " failed: " + t.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
            return task;
        }
    }
}
