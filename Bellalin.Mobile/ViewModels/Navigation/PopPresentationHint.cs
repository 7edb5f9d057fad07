using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    /// <summary>
    /// Close the current screen (the view of ViewModelToClose), animated or not. A presenter that
    /// only knows close hints still closes it.
    /// </summary>
    public class PopPresentationHint : MvxClosePresentationHint
    {
        public PopPresentationHint(IMvxViewModel viewModelToClose, bool animated)
            : base(viewModelToClose)
        {
            Animated = animated;
        }

        public bool Animated { get; }
    }
}
