/*
 * Android activity for changing the retirement age. OnCreate sets the layout and toolbar title,
 * then starts the view model's SetUp. When that task ends, it finds the child view and binds it to
 * the child view model on the UI thread. The close item runs the view model's ExitCommand without
 * awaiting it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
	public class YourRetirementAgeMakeAChangeView : BaseSolsaViaView<YourRetirementAgeMakeAChangeViewModel>
	{
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.close, menu);
			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.MenuClose)
			{
				ViewModel.ExitCommand?.ExecuteAsync().ConfigureAwait(false);
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.your_retirement_age_make_a_change_view);

			var toolbar = FindViewById(Resource.Id.ToolbarYourRetirementAgeMakeAChange) as Toolbar;

			SetSupportActionBar(toolbar);
			SupportActionBar.Title = ViewTitleStrings.YourRetirementAgeMakeAChangeTitle;

			// The continuation runs after SetUp ends, whether it succeeded or not, and off the UI
			// thread, so ChildViewModel is read only after setup.
			ViewModel.SetUp().ContinueWith(_ => { LoadChildProperties(); });
		}

		private void LoadChildProperties()
		{
			RunOnUiThread(() =>
			{
				var changeModelChildView = FindViewById(Resource.Id.ChildView) as YourRetirementAgeMakeAChangeChildView;
				changeModelChildView.SetUp(ViewModel.ChildViewModel, Binder);
			});
		}
	}
}
