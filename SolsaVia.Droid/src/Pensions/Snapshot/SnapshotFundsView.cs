/*
 * Fragment for the funds step of the snapshot flow. It inflates its layout and gives the child
 * view the child view model, the binder, the binding builder and the host activity. It then starts
 * the view model's setup and returns the view to the host.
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
	public class SnapshotFundsView : BaseFragment<SnapshotFundsViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.snapshot_funds_view, container, false);

			var contentView = view.FindViewById(Resource.Id.ChildView) as SnapshotFundsChildView;
			contentView.SetUp(ViewModel.ChildViewModel, Binder, BindingBuilder, Activity);

			ViewModel.SetUp();

			return view;
		}
	}
}
