/*
 * Shows a pension transfer screen built on the shared element-based view base class. This class
 * supplies the element view factory, the layout id and the assignment of controls to that base.
 */
using Android.App;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Secondary",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TransferPensionFundView : BaseSolsaViaElementBasedView<TransferPensionFundViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.activity_transferpensionfund;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // The title comes from the view model rather than a fixed string resource.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Slot 0 takes the top element container and slot 1 the bottom one. Both are filled in
            // place on the controls model that the base passes in.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.elementsContainerTop);
            controlsModel.ElementsHolders[1] = FindViewById<ElementCollectionView>(Resource.Id.elementsContainerBottom);
        }
    }
}
