// Stand-in of MvvmCross (small working replacement): an activity that places fragment views itself.
using AndroidX.Fragment.App;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Presenters
{
    /// <summary>
    /// Implemented by an activity that hosts fragment views (a tab or bottom-navigation hub): the
    /// presenter hands it each fragment view shown while it is on top (the fragment's ViewModel
    /// is already set). Return false to let the presenter place it (MvxFragmentPresentationAttribute).
    /// </summary>
    public interface IMvxFragmentHost
    {
        bool ShowFragment(Fragment fragment, MvxViewModelRequest request);

        /// <summary>Return false when the fragment is not one this host shows.</summary>
        bool CloseFragment(Fragment fragment);
    }
}
