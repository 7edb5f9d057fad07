/*
 * Portrait activity that lists a member's beneficiaries as element sections, using five element
 * collection views. AssignControls sets the toolbar title from the view model and registers the
 * five holders in the controls model by index.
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
	public class YourBeneficiariesView : BaseSolsaViaElementBasedView<YourBeneficiariesViewModel>
	{
		public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

		protected override int LayoutId => Resource.Layout.your_beneficiaries_view;

		protected override void AssignControls(ElementBasedViewControls controlsModel)
		{
			var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarPensionBeneficiaries);
			SetSupportActionBar(topBar);
			if (SupportActionBar != null)
			{
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				SupportActionBar.Title = ViewModel.Title;
			}

			// Five holders are filled in an order that does not follow the id order; the slot
			// index, not the layout position, decides which section lands where.
			controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
			controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
			controlsModel.ElementsHolders[2] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderThree);
			controlsModel.ElementsHolders[3] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderFour);
			// Slot indices 0 to 4 match holder ids One to Five in the same order, so the element
			// group at index n goes into the holder with the (n+1)th id; for example, index 2 goes
			// into ElementsHolderThree.
			controlsModel.ElementsHolders[4] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderFive);
		}
	}
}
