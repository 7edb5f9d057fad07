using Bellalin.Mobile.ViewModels.Pensions.Snapshot;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot
{
    /// <summary>
    /// Gives the snapshot child view the page (a fragment with its view model) of a snapshot step;
    /// the snapshot screen implements it.
    /// </summary>
    public interface ISnapshotFragmentAdapter
    {
        MvxFragment GetFragment(SnapshotStepType snapshotStepType);
    }
}
