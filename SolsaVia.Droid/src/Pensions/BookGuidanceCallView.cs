/*
 * Shows the book-a-guidance-call screen as a portrait activity whose content is built from
 * view-model elements. The base view inflates the layout given by LayoutId, and AssignControls
 * sets up the toolbar and passes two element collection views to the controls model so the element
 * sections can be drawn into them.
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
    public class BookGuidanceCallView : BaseSolsaViaElementBasedView<BookGuidanceCallViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.book_guidance_call_view;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // The explicit cast throws InvalidCastException if this id names a view of another
            // type.
            var topBar = (Toolbar)FindViewById(Resource.Id.ToolbarBookGuidanceCall);
            SetSupportActionBar(topBar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The title is copied once here, not bound, so a later change to ViewModel.Title
                // does not update the toolbar.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Two sections: slot 0 for the first element group and slot 1 for the second.
            controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderOne);
            controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(Resource.Id.ElementsHolderTwo);
        }
    }
}
