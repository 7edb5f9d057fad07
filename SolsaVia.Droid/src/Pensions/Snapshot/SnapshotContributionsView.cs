/*
 * Fragment for the contributions step of the pension snapshot. OnCreateView inflates its layout
 * and binds the child view to the child view model, using this fragment's binder and host
 * activity, then calls the view model's SetUp.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Messaging;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
	public class SnapshotContributionsView : BaseFragment<SnapshotContributionsViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// attachToRoot is false because the fragment returns the view and the container
			// attaches it.
			var view = inflater.Inflate(Resource.Layout.snapshot_contributions_view, container, false);

			var contentView = view.FindViewById(Resource.Id.ChildView) as SnapshotContributionsChildView;
			contentView.SetUp(ViewModel.ChildViewModel, Binder, Activity);

			ViewModel.SetUp();

			return view;
		}
	}
}
