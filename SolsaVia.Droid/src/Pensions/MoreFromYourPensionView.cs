/*
 * Builds the portrait screen that shows more-from-your-pension content as element sections. The
 * base view inflates the layout from LayoutId, and AssignControls sets up the toolbar with the
 * view model's title and registers two element collection views in the controls model.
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
	public class MoreFromYourPensionView : BaseSolsaViaElementBasedView<MoreFromYourPensionViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.more_from_your_pension_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarMoreFromYourPension);
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				// This is a one-off copy of ViewModel.Title taken at this point, not a binding.
				SupportActionBar.Title = ViewModel.Title;
			}

			// Slot order must match the view model's section order: 0 is the first group, 1 the
			// second.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
		}
	}
}
