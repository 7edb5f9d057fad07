// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Threading.Tasks;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Navigates to view models: builds the view model through the IoC provider, calls Prepare
    /// (then Prepare(parameter)), starts Initialize and asks the presenter to show it. The tasks
    /// end when the presenter has shown (or closed) the view; their result is the presenter's answer.
    /// </summary>
    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel;
        Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null);
        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel<TParameter>;
        Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null);

        /// <summary>Shows a view model that already exists; it still gets Prepare and Initialize.</summary>
        Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null);

        Task<bool> Close(IMvxViewModel viewModel);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }
}
