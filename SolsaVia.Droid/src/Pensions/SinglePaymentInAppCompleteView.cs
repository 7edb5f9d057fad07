/*
 * Shows the confirmation screen for a completed single payment. OnCreate inflates the layout,
 * makes the layout's toolbar the action bar with a fixed title, and then binds each element to the
 * element view model the view model exposes for it. The email confirmation label is the only
 * optional element. It is shown and bound only when the view model supplies a view model for it.
 * All binding is done once, during creation.
 */
using Android.App;
using Android.Content.PM;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Resources.Accessibility;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Droid.Views.Components.Mvx;

namespace SolsaVia.Droid.Views.Pensions
{    
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class SinglePaymentInAppCompleteView : BaseSolsaViaView<SinglePaymentInAppCompleteViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before any FindViewById or SetUpElementView call, because
            // those calls look up ids in this inflated content.
            SetContentView(Resource.Layout.single_payment_in_app_complete);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // SupportActionBar refers to this toolbar only after this call, so the title is set
            // afterwards.
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.Title = ViewTitleStrings.SinglePaymentInAppCompleteTitle;
            }

            // Each call pairs one layout id with one view model property, so adding an element
            // needs both an id in the layout and a line here.
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_image, ViewModel.HeaderImageViewModel);
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_label_title, ViewModel.HeaderViewModel);
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_label_thankYouMessage, ViewModel.ThankYouMessageViewModel);
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_label_paymentTime, ViewModel.PaymentTimeDisclaimerViewModel);
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_links_makePayment, ViewModel.MakePaymentLinkViewModel);
            this.SetUpElementView(Resource.Id.singlePaymentInAppComplete_action_done, ViewModel.DoneActionViewModel);

            var emailMessage = FindViewById<ElementTextView>(Resource.Id.singlePaymentInAppComplete_label_emailMessage);

            // A null view model means there is no email confirmation to show.
            if (ViewModel.EmailConfirmationViewModel != null)
            {
                emailMessage!.Visibility = Android.Views.ViewStates.Visible;
                emailMessage!.SetUp(ViewModel.EmailConfirmationViewModel);
            }
            else
            {
                // Gone, rather than Invisible, removes the label from the layout so it leaves no
                // empty gap.
                emailMessage!.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
