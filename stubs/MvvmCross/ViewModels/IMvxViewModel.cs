// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// A view model's lifecycle: navigation calls Prepare, then starts Initialize (its task is kept in
    /// InitializeTask); the view calls the View* methods as it is created, shown, hidden and destroyed.
    /// </summary>
    public interface IMvxViewModel
    {
        void ViewCreated();
        void ViewAppearing();
        void ViewAppeared();
        void ViewDisappearing();
        void ViewDisappeared();
        void ViewDestroy(bool viewFinishing = true);
        void Prepare();
        Task Initialize();
        Task InitializeTask { get; set; }
    }

    public interface IMvxViewModel<in TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }
}
