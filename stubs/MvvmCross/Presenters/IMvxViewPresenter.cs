// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System.Threading.Tasks;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    /// <summary>
    /// Shows and closes views; the platform implements it and registers it in the IoC provider.
    /// Navigation hands it an MvxViewModelInstanceRequest carrying the prepared view model.
    /// </summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
        Task<bool> Close(IMvxViewModel viewModel);
    }
}
