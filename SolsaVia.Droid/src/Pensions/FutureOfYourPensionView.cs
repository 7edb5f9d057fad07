/*
 * Android activity for the future-of-pension screen, built from element views. LayoutId picks the
 * layout, AssignControls installs the toolbar as the action bar and puts two element holders from
 * that layout into the controls model, and ElementViewFactory supplies the factory for element
 * views.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class FutureOfYourPensionView : BaseSolsaViaElementBasedView<FutureOfYourPensionViewModel>
	{
		protected override int LayoutId => Resource.Layout.future_of_your_pension_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionFuture);
			SetSupportActionBar(topBar);
			// SupportActionBar stays null if no toolbar was installed, so the back arrow and title
			// are set only when it exists.
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.Title = ViewModel.Title;
			}

			// The holders go into slots 0 and 1; an explicit cast throws if an ID resolves to
			// another view type.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
		}

		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);
	}
}
