/*
 * Android activity that shows pension help. OnCreate sets the layout and toolbar and finds the
 * help child view, then starts the view model's SetUp; when that task ends, the child view model
 * is handed to the child view on the UI thread.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Help;
using SolsaVia.Core.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class HelpPensionView : BaseView<HelpPensionViewModel>
	{
		private HelpPolicyChildView _childView;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.help_pension_view);

			var toolbar = FindViewById(Resource.Id.ToolbarHelpPension) as Toolbar;
			SetSupportActionBar(toolbar);

			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.Title = PensionStrings.HelpTitle;
			}

			_childView = FindViewById<HelpPolicyChildView>(Resource.Id.ChildView);

			// ContinueWith runs this whether SetUp succeeded or failed, and on a pool thread,
			// which is why LoadChildProperties marshals to the UI thread.
			ViewModel.SetUp().ContinueWith(_ => { LoadChildProperties(); });
		}

		private void LoadChildProperties()
		{
			RunOnUiThread(() =>
			{
				_childView.SetupViewModelBasedElements(ViewModel.ChildViewModel);
			});
		}
	}
}
