// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters.Hints
{
    /// <summary>A request to change what is presented other than showing a new view model; subclass it for your own hints.</summary>
    public abstract class MvxPresentationHint
    {
    }

    /// <summary>Close the view of the given view model.</summary>
    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}
