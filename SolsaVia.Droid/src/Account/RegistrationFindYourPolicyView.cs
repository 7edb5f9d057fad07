/*
 * Portrait activity for the find-your-policy registration step, built on the element-based view
 * with the details element factory. AssignControls installs the toolbar with an up arrow and the
 * view model's title, then registers the general and actions sections.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.ViewModels.Account;

namespace SolsaVia.Droid.Views.Account
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class RegistrationFindYourPolicyView : ElementBasedView<RegistrationFindYourPolicyViewModel>
    {
        public override IDroidElementViewFactory ElementViewFactory => new ElementDetailsViewFactory(true);

        /// <summary>
        /// This view inflates the RegistrationQuoteView layout, so that layout must contain the
        /// toolbar and both section ids looked up below.
        /// </summary>
        protected override int LayoutId => Resource.Layout.RegistrationQuoteView;

        protected override void AssignControls(ElementBasedViewControls controlsModel)
        {
            // Toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // Runs only when an action bar exists after SetSupportActionBar.
                SupportActionBar.Title = ViewModel.Title;
            }

            // Sections
            controlsModel.ElementsHolders[ElementBasedViewControls.GeneralElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_general);
            // The actions section fills the second slot, beside the general section.
            controlsModel.ElementsHolders[ElementBasedViewControls.ActionsElementsIndex] = FindViewById<ElementCollectionView>(Resource.Id.section_actions);
        }
    }
}
