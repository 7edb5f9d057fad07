/*
 * Android activity for managing pension beneficiaries. OnCreate sets the layout, the toolbar title
 * and the activity title, then sets up the child view with the child view model and this
 * activity's binding builder and binder. The close menu item exits through the child view model's
 * ExitCommand.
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
	public class ManageBeneficiariesView : BaseSolsaViaView<ManageBeneficiariesViewModel>
	{
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.close_menu, menu);

			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.MenuIconClose)
			{
				// The exit task isn't awaited; returning true marks the close item as handled, so
				// the base handler never sees it.
				ViewModel.ChildViewModel.ExitCommand.ExecuteAsync();
				return true;
			}

			return base.OnOptionsItemSelected(item);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.manage_beneficiaries_view);

			var topBar = FindViewById(Resource.Id.Toolbar) as Toolbar;
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.Title = ViewTitleStrings.ManageBeneficiariesTitle;
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			}

			Title = ViewTitleStrings.ManageBeneficiariesTitle;

			var childView = FindViewById(Resource.Id.ChildView) as ManageBeneficiariesChildView;

			childView.SetUp(ViewModel.ChildViewModel, BindingBuilder, Binder);
		}
	}
}
