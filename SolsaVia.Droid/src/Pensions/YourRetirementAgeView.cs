/*
 * Portrait activity for the retirement age details screen, built from element sections and
 * separate from the make-a-change screens. The base view inflates the layout from LayoutId, and
 * AssignControls sets up the toolbar and passes two element collection views to the controls
 * model.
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
	public class YourRetirementAgeView : BaseSolsaViaElementBasedView<YourRetirementAgeViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.your_retirement_age_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionRetirementAge);
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				// If no support action bar results from the toolbar, the null check skips both the
				// up button and the title.
				SupportActionBar.Title = ViewModel.Title;
			}

			// Slots 0 and 1 take the first and second element sections of the view model, in that
			// order.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
		}
	}
}
