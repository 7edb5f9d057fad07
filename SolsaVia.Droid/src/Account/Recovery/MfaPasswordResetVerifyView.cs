/*
 * Portrait activity for verifying the multi-factor code during password reset. AssignControls
 * installs the layout's toolbar with an up arrow and the view model's title, and registers the
 * general and actions sections. Unlike the login verify screen, it does not override the element
 * factory and has no developer menu.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account.Recovery;

namespace SolsaVia.Droid.Views.Account.Recovery
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class MfaPasswordResetVerifyView : BaseSolsaViaElementBasedView<MfaPasswordResetVerifyViewModel>
    {
        protected override int LayoutId => Resource.Layout.MfaPasswordResetVerifyView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            // Skipped when no action bar was installed, so a missing toolbar leaves the title
            // unset instead of throwing.
            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = ViewModel.Title;
            }
            
            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            // Each section goes into the slot named by its index constant.
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
    }
}
