/*
 * Portrait activity that shows a title with an up button and one element collection. Unlike the
 * authentication screens, it derives directly from ElementBasedView. Back and menu handling are
 * therefore left to that base class.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.Widget;
using SolsaVia.Core.ViewModels.Account.Recovery;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using Bellalin.Mobile.Presentation.Droid.Elements;

namespace SolsaVia.Droid.Views.Account.Recovery
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    // ReSharper disable once UnusedType.Global
    public class UsernameRecoveryDetailsView : ElementBasedView<UsernameRecoveryDetailsViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        protected override int LayoutId => Resource.Layout.UsernameRecovery;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // The generic lookup returns the toolbar typed without a cast.
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // SupportActionBar can be null, so the up button and title are set only when it
            // exists.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }

            // Only slot 0 is filled; this layout has a single holder.
            controlsModel.ElementsHolders[0] = FindViewById<ElementCollectionView>(Resource.Id.ElementsHolder);
        }
    }
}
