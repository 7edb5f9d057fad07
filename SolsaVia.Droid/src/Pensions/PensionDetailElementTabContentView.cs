/*
 * Fragment for one pension detail tab whose content is built from elements. Title and ToolbarStyle
 * feed the fragment base's toolbar, LayoutId supplies the content layout, and AssignControls
 * registers two element collection views found under the inflated root.
 */
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Style;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Droid.Views.Styling;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	public class PensionDetailElementTabContentView : ElementBasedFragment
	{
		/// <summary>
		/// Title is read from the view model on each access rather than stored, so it returns the
		/// current ViewModel.Title.
		/// </summary>
		protected override string Title => ViewModel.Title;

		protected override ToolbarStyle ToolbarStyle => ToolbarStyles.Dark;

		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.pension_detail_element_tab_content_view;

		protected override void AssignControls(View rootView, ElementBasedViewControls controlsModel)
		{
			// Lookups go through rootView because a fragment has no content view of its own when
			// AssignControls runs.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)rootView.FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)rootView.FindViewById(Resource.Id.ElementsHolderTwo);
		}
	}
}
