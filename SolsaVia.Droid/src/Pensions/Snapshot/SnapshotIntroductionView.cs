/*
 * Fragment for the introduction step of the pension snapshot. OnCreateView inflates its layout and
 * sets up the child view with the child view model, binder, binding builder and host activity,
 * then calls the view model's SetUp.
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
	public class SnapshotIntroductionView : BaseFragment<SnapshotIntroductionViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var view = inflater.Inflate(Resource.Layout.snapshot_introduction_view, container, false);

			var contentView = view.FindViewById(Resource.Id.ChildView) as SnapshotIntroductionChildView;
			contentView.SetUp(ViewModel.ChildViewModel, Binder, BindingBuilder, Activity);

			// Runs only after the child view has been set up with the child view model.
			ViewModel.SetUp();

			return view;
		}
	}
}
