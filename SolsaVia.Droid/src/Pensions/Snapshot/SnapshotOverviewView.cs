/*
 * Fragment for the overview step of the pension snapshot. It inflates its layout, sets up the
 * child view with the child view model, binder and host activity, then calls SetUp on the view
 * model.
 */
using Android.OS;
using Android.Views;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Messaging;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
	public class SnapshotOverviewView : BaseFragment<SnapshotOverviewViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.snapshot_overview_view, container, false);

			var contentView = view.FindViewById(Resource.Id.ChildView) as SnapshotOverviewChildView;
			contentView.SetUp(ViewModel.ChildViewModel, Binder, Activity);

			ViewModel.SetUp();

			return view;
		}
	}
}
