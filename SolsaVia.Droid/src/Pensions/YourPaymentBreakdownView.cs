/*
 * Portrait activity for the payment breakdown screen, built from element sections. Its layout
 * resource is how_you_got_here_view. AssignControls sets the toolbar title from the view model and
 * registers a single element collection view.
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
	public class YourPaymentBreakdownView : BaseSolsaViaElementBasedView<YourPaymentBreakdownViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.how_you_got_here_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			// That layout must contain a Toolbar with the id ToolbarPensionPaymentBreakdown for
			// the title and the up button below to be set.
			var toolbar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionPaymentBreakdown);
			SetSupportActionBar(toolbar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.Title = ViewModel.Title;
			}

			// Only one holder is filled, so this view model should supply a single section of
			// elements.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
		}
	}
}
