/*
 * Portrait activity for the pension transfer value screen. It is typed to the generic
 * element-based view model rather than a screen-specific one, so whichever ElementBasedViewModel
 * it is shown with supplies both the title and the element sections. AssignControls sets up the
 * toolbar and registers two element collection views in the controls model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;

namespace SolsaVia.Droid.Views.Pensions
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
	public class TransferValueView : ElementBasedView<ElementBasedViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.transfer_value_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionTransferValue);
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				// Only Title from the base view model type is needed here, and it is read once
				// when the controls are assigned.
				SupportActionBar.Title = ViewModel.Title;
			}

			// Slots 0 and 1 must line up with the sections the view model produces; a missing slot
			// leaves that section unrendered.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
		}
	}
}
