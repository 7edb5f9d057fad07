/*
 * Android activity confirming a retirement age change. OnCreate sets the layout and toolbar title,
 * calls the view model's SetUp, then binds the child view to the child view model. The close item
 * and the back button both run the view model's ExitCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
	public class YourRetirementAgeMakeAChangeSuccessView : BaseView<YourRetirementAgeMakeAChangeSuccessViewModel>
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
				// The command's task isn't awaited, so the close item is reported as handled at
				// once, even when ExitCommand is null.
				ViewModel.ExitCommand?.ExecuteAsync().ConfigureAwait(false);
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		public override void OnBackPressed()
		{
			// base.OnBackPressed is not called, so leaving this screen goes only through
			// ExitCommand.
			ViewModel.ExitCommand?.ExecuteAsync();
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.your_retirement_age_make_a_change_success_view);

			var toolbar = FindViewById(Resource.Id.ToolbarChangeYourRetirementAgeSuccess) as Toolbar;

			SetSupportActionBar(toolbar);
			SupportActionBar.Title = ViewTitleStrings.YourRetirementAgeMakeAChangeTitle;

			ViewModel.SetUp();

			var contentView = FindViewById(Resource.Id.ChildViewChangeYourRetirementAgeSuccess) as YourRetirementAgeMakeAChangeSuccessChildView;
			contentView.SetUp(ViewModel.ChildViewModel, Binder);
		}
	}
}
