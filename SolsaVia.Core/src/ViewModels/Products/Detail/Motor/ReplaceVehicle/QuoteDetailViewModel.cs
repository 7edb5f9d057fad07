/*
 * Drives the quote review screen of the vehicle-replacement journey. On initialization it reports
 * the page, fetches the quote through the background dispatcher, and sets up lazily built header,
 * summary and information sections. The summary and information sections read the stored quote the
 * first time they are accessed. The information section comes from the injected creator, with
 * confirm and return-to-start footer buttons and a contact command. Confirming accepts the quote
 * under a fresh cancellation token, then either navigates to the confirmation screen with the
 * change date or shows an alert chosen by error type and device idiom, whose retry runs the
 * confirmation again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Threading;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Models.Results;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Details.ViewModels.CallToAction;
using Bellalin.Mobile.Presentation.Details.ViewModels.Information;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.ViewModels.BottomNavigation;
using DateTimeValueConverter = Bellalin.Mobile.Application.Support.Date.DateTimeValueConverter;
using ReplaceVehicleTags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class QuoteDetailViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Fixed position of this screen in the journey; JourneyProgress passes it to
        /// JourneyProgressCalculator every time the property is read.
        /// </summary>
        private const int JourneyPageNumber = 8;

        /// <summary>
        /// Token source for the current accept request, null until the first confirmation and
        /// replaced on each one after the previous source is cancelled.
        /// </summary>
        private CancellationTokenSource _acceptVehicleQuoteTokenSource;
        /// <summary>
        /// These three lazies are assigned in ViewIsInitializing, so reading HeaderViewModel,
        /// SummaryViewModel or InformationViewModel before then dereferences a null field.
        /// </summary>
        private Lazy<DetailsInformationItemViewModel> _lazyQuoteDetailsHeaderSectionViewModel;
        private Lazy<DetailsInformationViewModel> _lazyDetailsInformationViewModel;
        private Lazy<QuoteSummaryViewModel> _lazyQuoteSummaryViewModel;
        /// <summary>
        /// Written only by OnGetQuoteRetrieved and null until the background GetQuote completes;
        /// the summary, information and acceptance paths all read it.
        /// </summary>
        private ReplaceVehicleQuote _replaceVehicleQuote;

        private readonly IQuoteDetailViewModelCreator _detailsViewModelCreator;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;
        private readonly IPhoneDialer _phoneDialer;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IBackgroundThreadDispatcher _backgroundThreadDispatcher;
        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public DetailsInformationItemViewModel HeaderViewModel => _lazyQuoteDetailsHeaderSectionViewModel.Value;
        public QuoteSummaryViewModel SummaryViewModel => _lazyQuoteSummaryViewModel.Value;
        public DetailsInformationViewModel InformationViewModel => _lazyDetailsInformationViewModel.Value;

        public QuoteDetailViewModel(
            IAnalyticsTracker analyticsTracker,
            IQuoteDetailViewModelCreator detailsViewModelCreator,
            IReplaceVehicleBehavior replaceVehicleBehavior, 
            IPhoneDialer phoneDialer, 
            IDeviceInfo deviceInfo, 
            IConfirmationDialer confirmationDialer,
            IBackgroundThreadDispatcher backgroundThreadDispatcher
            ) 
            : base(analyticsTracker)
        {
            _detailsViewModelCreator = detailsViewModelCreator;
            _replaceVehicleBehavior = replaceVehicleBehavior;
            _phoneDialer = phoneDialer;
            _deviceInfo = deviceInfo;
            _confirmationDialer = confirmationDialer;
            _backgroundThreadDispatcher = backgroundThreadDispatcher;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.QuoteDetailsPageTag);
            // GetQuote runs on the background dispatcher and its result lands in
            // _replaceVehicleQuote through OnGetQuoteRetrieved; the lazies below exist right after
            // this, but their factories run only on first access, which is when the quote needs to
            // be set already.
            _backgroundThreadDispatcher.Dispatch(_replaceVehicleBehavior.GetQuote(), OnGetQuoteRetrieved);
            _lazyQuoteDetailsHeaderSectionViewModel = new Lazy<DetailsInformationItemViewModel>(CreateQuoteDetailsHeaderItemViewModel);
            _lazyQuoteSummaryViewModel = new Lazy<QuoteSummaryViewModel>(GetQuoteSummaryViewModel);
            _lazyDetailsInformationViewModel = new Lazy<DetailsInformationViewModel>(GetDetailsInformationViewModel);
        }

        private void OnGetQuoteRetrieved(ReplaceVehicleQuote quote) => _replaceVehicleQuote = quote;
        private QuoteSummaryViewModel GetQuoteSummaryViewModel() => new QuoteSummaryViewModel(AnalyticsTracker, _replaceVehicleQuote);
        /// <summary>
        /// Builds a whole DetailsViewModel through the creator but keeps only its information part,
        /// which already carries the footer buttons and the contact command.
        /// </summary>
        private DetailsInformationViewModel GetDetailsInformationViewModel() => _detailsViewModelCreator.Create(_replaceVehicleQuote.NewMotorProduct, CreateCallToActionFooterItemViewModels(), new NonMvvmCrossAsyncCommand(ContactUs)).InformationViewModel;

        private IList<DetailsCallToActionFooterItemViewModel> CreateCallToActionFooterItemViewModels()
        {
            // Confirm comes first with primary style and return to start second with tertiary
            // style; each button gets its own command over a method of this view model.
            return new List<DetailsCallToActionFooterItemViewModel>
            {
                CreateCallToActionFooterItemViewModel(ReplaceVehicleStrings.QuoteDetailsConfirmChanges, CallToActionStyleType.Primary, new NonMvvmCrossAsyncCommand(ConfirmChanges)),
                CreateCallToActionFooterItemViewModel(ReplaceVehicleStrings.QuoteDetailsReturnToStart, CallToActionStyleType.Tertiary, new NonMvvmCrossAsyncCommand(ReturnToStart))
            };
        }

        private async Task ConfirmChanges()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsConfirmChangesTapped);
            SimplePopupPresenter.ShowProgress(ReplaceVehicleStrings.ConfirmingYourQuote);
            // Cancels any earlier accept request before the source is replaced, so at most one
            // source created here is left uncancelled.
            CancelAcceptQuoteRequest();
            _acceptVehicleQuoteTokenSource = new CancellationTokenSource();
            Result result = await _replaceVehicleBehavior.AcceptQuote(_acceptVehicleQuoteTokenSource.Token);

            // A null Error means success; both branches dismiss the progress popup shown above
            // before doing anything else.
            if (result.Error == null)
            {
                ProcessQuoteAcceptance();
            }
            else
            {
                ProcessError(result.Error);
            }
        }

        private void ProcessQuoteAcceptance()
        {
            SimplePopupPresenter.DismissProgress();
            // The change date from the loaded quote is encoded into the navigation dictionary for
            // ChangesConfirmedViewModel.
            SimpleNavigator.NavigateTo<ChangesConfirmedViewModel>(
                new ChangesConfirmedNavigationData { DateOfChange = _replaceVehicleQuote.DateOfChange }.EncodeIntoDictionary());
        }

        private void ProcessError(Error error)
        {
            SimplePopupPresenter.DismissProgress();
            AlertViewModel alertViewModel;
            // Exact type match, so an error whose type derives from ConnectionError falls through
            // to the general alert; only this branch reports its own analytics tag here.
            if (error.GetType() == typeof(Bellalin.Mobile.Models.Results.Errors.ConnectionError))
            {
                alertViewModel = GetAlertViewModelForNoNetworkConnectionError();
                AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsConnectionErrorTag);
            }
            else
            {
                alertViewModel = GetAlertViewModelForGeneralError();
            }

            SimplePopupPresenter.ShowAlert(alertViewModel);
        }

        private Task ReturnToStart()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsReturnToStartTapped);
            // Goes back to the root AppNavigationHubViewModel without accepting the quote.
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            return Task.CompletedTask;
        }

        private DetailsCallToActionFooterItemViewModel CreateCallToActionFooterItemViewModel(string title, CallToActionStyleType ctaStyleType, IAsyncCommand ctaCommand)
        {
            return new DetailsCallToActionFooterItemViewModel
            {
                CallToActionStyleType = ctaStyleType,
                Title = title,
                CallToActionCommand = ctaCommand
            };
        }

        private DetailsInformationItemViewModel CreateQuoteDetailsHeaderItemViewModel()
        {
            return new DetailsInformationItemViewModel
            {
                Title = ReplaceVehicleStrings.QuoteDetailsHeaderSectionTitle,
                Value = ReplaceVehicleStrings.QuoteDetailsHeaderSectionDescription,
                ItemType = DetailsInformationItemType.Header
            };
        }

        /// <summary>
        /// Only reports the tap and completes at once; no other action is taken.
        /// </summary>
        private Task OnConnectionErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsConnectionErrorCancelTappedTag);
            return Task.CompletedTask;
        }

        private Task OnGeneralErrorCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsMonitoredErrorCallBellalinTappedTag);
            // Dials straight through the phone dialer, while ContactUs sends the same number
            // through the confirmation dialer.
            _phoneDialer.DialNumber(PhoneNumberStrings.MotorProductManagePolicyNumber);
            return Task.CompletedTask;
        }

        private Task OnGeneralErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsMonitoredErrorCancelTappedTag);
            return Task.CompletedTask;
        }

        private Task ContactUs()
        {
            // Reports under a review-policy-details tag rather than a quote-details one before
            // handing the number to the confirmation dialer.
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.ReviewPolicyDetailsContactDialNumberTappedTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = PhoneNumberStrings.MotorProductManagePolicyNumber });
            return Task.CompletedTask;
        }

        #region Error handling helpers
        private AlertViewModel GetAlertViewModelForNoNetworkConnectionError()
        {
            var retryCommand = new NonMvvmCrossAsyncCommand(OnConnectionErrorRetryTapped);
            var cancelCommand = new NonMvvmCrossAsyncCommand(OnConnectionErrorCancelTapped);
            return new AlertViewModel
            {
                Message = ReplaceVehicleStrings.VehicleLookupConnectionErrorMessage,
                PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Retry, retryCommand),
                NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, cancelCommand)
            };
        }

        /// <summary>
        /// Retry re-enters ConfirmChanges, which reports the confirm tap again, shows the progress
        /// popup and cancels the prior token source before a new accept attempt.
        /// </summary>
        private async Task OnConnectionErrorRetryTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.QuoteDetailsConnectionErrorRetryTappedTag);
            await ConfirmChanges();
        }

        private AlertViewModel GetAlertViewModelForGeneralError()
        {
            var alertViewModel = new AlertViewModel();

            // Tablets get a single OK button and a message variant with the number; other idioms
            // get call and cancel actions, each reporting its own tag.
            if (_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet)
            {
                alertViewModel.Message = ErrorStrings.UnexpectedErrorWithNumber;
                // A null command here means tapping OK runs no handler and reports no analytics.
                alertViewModel.NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null);
            }
            else
            {
                var callCommand = new NonMvvmCrossAsyncCommand(OnGeneralErrorCallBellalinTapped);
                var cancelCommand = new NonMvvmCrossAsyncCommand(OnGeneralErrorCancelTapped);
                alertViewModel.Message = ReplaceVehicleStrings.VehicleLookupUnexpectedErrorMessage;
                alertViewModel.PositiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.CallBellalin, callCommand);
                alertViewModel.NegativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, cancelCommand);
            }

            return alertViewModel;
        }
        #endregion

        private void CancelAcceptQuoteRequest()
        {
            // Null-conditional because no token source exists before the first confirmation.
            _acceptVehicleQuoteTokenSource?.Cancel();
        }
    }
}
