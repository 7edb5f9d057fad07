/*
 * Shows the make-payments screen as a portrait activity built from element collections. The layout
 * named by LayoutId supplies a toolbar and two ElementCollectionView containers. AssignControls
 * makes the toolbar the action bar, with a back button and the view model's title, and puts the
 * two containers into the controls model's holder slots. ElementViewFactory renders the elements
 * as accordion-style detail views.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class MakePaymentsView : BaseSolsaViaElementBasedView<MakePaymentsViewModel>
    {
        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // SupportActionBar can be null, so the back button and title are set only when it
            // exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true); //show back button
                SupportActionBar.Title = ViewModel.Title;
            }

            // Slot order matters: holder 0 is the details container and holder 1 is the
            // confirmation-page container.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.details);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.confirmationPageDetails);
        }

        public override IDroidElementViewFactory ElementViewFactory { get; } =
            new ElementDetailsViewFactory(useAccordion: true);

        protected override int LayoutId => Resource.Layout.view_make_payments;
    }
}
