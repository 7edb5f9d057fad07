/*
 * Shows the in-app payment details as a fixed layout. Each element view is found by id and set up
 * with its own view-model property: progress, header and image, thank-you message, subheader, two
 * steps, amount, bank details and reference, disclaimer, and the done and need-help buttons. The
 * toolbar shows an up arrow and the shared page title. The help menu item runs the view model's
 * exit command, and back is left to the base class.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx.Dynamic;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    [Activity(
        Theme = "@style/Theme.Primary.Light.LightActionBar",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SinglePaymentInAppPayView : BaseSolsaViaView<SinglePaymentInAppPayViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity_SinglePaymentInAppPay);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;
            }

            // Each call pairs a view id from the layout just set with the view-model property that
            // view displays.
            this.SetUpElementView(Resource.Id.elementProgress, ViewModel.ProgressIndicatorViewModel);
            this.SetUpElementView(Resource.Id.elementHeaderInApp, ViewModel.HeaderViewModel);
            this.SetUpElementView(Resource.Id.elementImageViewInApp, ViewModel.HeaderImageViewModel);

            // Message, subheader and steps come first, then the amount and the account details
            // used for the payment.
            this.SetUpElementView(Resource.Id.elementThankYouMessageInApp, ViewModel.ThankYouMessageViewModel);
            this.SetUpElementView(Resource.Id.elementSubHeaderInApp, ViewModel.SubHeaderViewModel);
            this.SetUpElementView(Resource.Id.elementGrayStepOneInApp, ViewModel.StepOneViewModel);
            this.SetUpElementView(Resource.Id.elementGrayStepTwoInApp, ViewModel.StepTwoViewModel);
            this.SetUpElementView(Resource.Id.elementTotalToBePaidInApp, ViewModel.PaymentAmountViewModel);
            this.SetUpElementView(Resource.Id.elementAccountNameInApp, ViewModel.AccountNameViewModel);
            this.SetUpElementView(Resource.Id.elementAccountNumberInApp,ViewModel.AccountNumberViewModel);
            this.SetUpElementView(Resource.Id.elementSortCodeInApp,ViewModel.SortCodeViewModel);
            this.SetUpElementView(Resource.Id.elementPaymentReferenceInApp,ViewModel.PaymentReferenceViewModel);
            this.SetUpElementView(Resource.Id.elementDisclaimerInApp,ViewModel.DisclaimerViewModel);

            this.SetUpElementView(Resource.Id.buttonDoneInApp, ViewModel.DoneButtonViewModel);
            this.SetUpElementView(Resource.Id.buttonNeedHelpInApp, ViewModel.NeedHelpButtonViewModel);
        }

        /// <summary>
        /// Adds the help item to the menu before the base class adds its own items.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.NeedHelpMenu, menu);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.needHelpButton:
                    // Started without awaiting, and the item is reported as handled at once.
                    ViewModel.ExitCommand.ExecuteAsync();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
