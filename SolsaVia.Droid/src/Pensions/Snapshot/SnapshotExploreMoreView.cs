/*
 * Fragment for the explore-more snapshot step. It keeps the child view in a field, sets it up with
 * the child view model, binder and activity, and then starts the view model's SetUp.
 */
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
    public class SnapshotExploreMoreView : BaseFragment<SnapshotExploreMoreViewModel>
    {
        private SnapshotExploreMoreChildView _childView;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.view_snapshot_explore_more, container, false);
            _childView = view.FindViewById<SnapshotExploreMoreChildView>(Resource.Id.view_snapshot_explore_more_view_child);
            _childView.SetUp(ViewModel.ChildViewModel, Binder, Activity);

            // The returned task is not awaited, so the view can be returned before SetUp
            // completes.
            ViewModel.SetUp().ConfigureAwait(false);
            
            return view;
        }
    }
}
