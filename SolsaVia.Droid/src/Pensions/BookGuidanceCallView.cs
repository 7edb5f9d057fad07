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

        protected override int LayoutId => 2131558478;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            var topBar = (Toolbar)FindViewById(2131363337);
            SetSupportActionBar(topBar);
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Two sections: slot 0 for the first element group and slot 1 for the second.
            controlsModel.ElementsHolders[0] = (ElementCollectionView)FindViewById(2131362224);
            controlsModel.ElementsHolders[1] = (ElementCollectionView)FindViewById(2131362226);
        }
    }
}
