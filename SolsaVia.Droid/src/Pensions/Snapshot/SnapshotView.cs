/*
 * Android activity hosting the step-by-step pension snapshot. OnCreate sets the layout, resolves a
 * fragment factory from the app container and sets up the child view, passing this activity both
 * as host and as the ISnapshotFragmentAdapter. GetFragment maps a snapshot step type to a fragment
 * through the view model's ViewModelLookup and that factory. The white close item runs the child
 * view model's CloseAction.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager2.Widget;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension.Snapshot;
using SolsaVia.Core.ViewModels.Pensions.Snapshot;
using AndroidX.AppCompat.App;
using Bellalin.Mobile.Views.Droid.Mvx.BottomNavigation;
using MvvmCross.Platforms.Android.Views.Fragments;
using Bellalin.Mobile.ViewModels.Pensions.Snapshot;

namespace SolsaVia.Droid.Views.Pensions.Snapshot
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class SnapshotView : BaseSolsaViaView<SnapshotViewModel>, ISnapshotFragmentAdapter
	{
		private SnapshotChildView _childView;
		private IMvxFragmentFactory _fragmentFactory;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.snapshot_view);

			_childView = FindViewById(Resource.Id.ChildView) as SnapshotChildView;
			// The factory is resolved before the child view is set up, so GetFragment has a
			// factory from then on.
			_fragmentFactory = AppContainerProxy.Instance.GetInstance<IMvxFragmentFactory>();

			_childView.SetUp(ViewModel.ChildViewModel, this, Binder, BindingBuilder, this);
			ViewModel.SetUp();
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.close_white, menu);

			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.MenuCloseWhite)
			{
				ViewModel.ChildViewModel.CloseAction.Execute(null);
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		public MvxFragment GetFragment(SnapshotStepType snapshotStepType)
		{
			ViewModel.ViewModelLookup.TryGetValue(snapshotStepType, out var viewModelType);
			// Item1 of the lookup entry is the view model type that the factory builds a fragment
			// for.
			_fragmentFactory.TryCreateFragment(viewModelType.Item1, out MvxFragment itemFragment);
			return itemFragment;
		}
	}
}
