/*
 * Fragment for a pension tab whose content comes from a single element section. Its title and dark
 * toolbar style reach the fragment base through overrides, and one element collection view from
 * the inflated root is registered.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Presentation.Droid.Style;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Droid.Views.Styling;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
	public class PensionElementTabContentView : ElementBasedFragment
	{
		protected override string Title => ViewModel.Title;

		protected override ToolbarStyle ToolbarStyle => ToolbarStyles.Dark;

		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		/// <summary>
		/// The explicit cast in AssignControls throws if ElementsHolderOne in this layout is not an
		/// ElementCollectionView.
		/// </summary>
		protected override int LayoutId => Resource.Layout.pension_element_tab_content_view;

		protected override void AssignControls(View rootView, ElementBasedViewControls controlsModel)
		{
			// Only slot 0 exists here, so the view model should supply one section.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)rootView.FindViewById(Resource.Id.ElementsHolderOne);
		}
	}
}
