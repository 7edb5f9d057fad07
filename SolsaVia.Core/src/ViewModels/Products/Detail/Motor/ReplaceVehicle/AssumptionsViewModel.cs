/*
 * Runs the page where the user confirms assumptions and then asks for a vehicle-replacement quote.
 * The confirm command switches the quote button on or off. GetQuote turns the button off, shows a
 * progress popup, cancels the previous token source and awaits the behavior's GenerateQuote with a
 * fresh token. Data in the result goes to ProcessQuoteResult, which opens the quote details or a
 * call alert for referred or declined quotes. Otherwise ProcessError shows a retry alert for
 * connection errors or a general alert, and alert buttons report analytics and then dial, retry or
 * close.
 */
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class AssumptionsViewModel : BaseSolsaViaViewModel
    {
        private const int JourneyPageNumber = 7;
        private bool _getQuoteEnabled;
        /// <summary>
        /// Holds the source for the latest quote request. Each GetQuote replaces it, so the result
        /// handlers always check the newest source, not the one their own request used.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;
        private readonly IPhoneDialer _phoneDialer;
        private readonly IDeviceInfo _deviceInfo;

        /// <summary>
        /// A new command object is built on every read. The bool argument is the confirmation state
        /// from the view.
        /// </summary>
        public ICommand ConfirmAssumptionsCommand =>
            new NonMvvmCrossCommand<bool>(ConfirmAssumptions);

        public IAsyncCommand GetQuoteCommand =>
            new NonMvvmCrossAsyncCommand(GetQuote);

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);
        public bool GetQuoteEnabled { get => _getQuoteEnabled;
            // Goes through SetProperty so the view is told of each change; only this class can
            // change it.
            private set => SetProperty(ref _getQuoteEnabled, value); }

        public AssumptionsViewModel(
            IAnalyticsTracker analyticsTracker,
            IReplaceVehicleBehavior replaceVehicleBehavior,
            IPhoneDialer phoneDialer,
            IDeviceInfo deviceInfo) : base(analyticsTracker)
        {
            _replaceVehicleBehavior = replaceVehicleBehavior;
            _phoneDialer = phoneDialer;
            _deviceInfo = deviceInfo;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.AssumptionsPageTag);
        }

        /// <summary>
        /// The confirmation maps straight onto the button, so clearing the confirmation disables
        /// the quote action again.
        /// </summary>
        private void ConfirmAssumptions(bool assumptionsConfirmed) => GetQuoteEnabled = assumptionsConfirmed;

        private async Task GetQuote()
        {
            // The button stays off for the whole request and is turned back on only by
            // ProcessQuoteResult or ProcessError.
            GetQuoteEnabled = false;
            SimplePopupPresenter.ShowProgress(ReplaceVehicleStrings.GeneratingYourQuote);
            // The old source is cancelled before it is replaced, so a request still in flight sees
            // its token signalled.
            CancelCurrentRequest();
            _tokenSource = new CancellationTokenSource();
            var result = await _replaceVehicleBehavior.GenerateQuote(_tokenSource.Token);
            // Any non-null ResultData counts as success whatever Error holds; only a null
            // ResultData takes the error path.
            if (result.ResultData != null) { ProcessQuoteResult(result.ResultData); }
            else { ProcessError(result.Error); }
        }

        private void ProcessQuoteResult(MotorMtaQuoteResult result)
        {
            // When cancellation has been requested, the result is dropped and the progress popup
            // and button state are left as they are.
            if (IsRequestCancellationPending()) return;
            GetQuoteEnabled = true;
            SimplePopupPresenter.DismissProgress();
            // A quote that is referred, declined or both shows the call alert; only a quote that
            // is neither goes on to QuoteDetailViewModel.
            if (result.Quote.IsReferred || result.Quote.IsDeclined) { ShowAlertForReferredOrDeclined(result.Quote.IsReferred, result.Quote.IsDeclined); }
            else { SimpleNavigator.NavigateTo<QuoteDetailViewModel>(); }
        }

        private void ProcessError(Bellalin.Mobile.Models.Results.Error error)
        {
            if (IsRequestCancellationPending()) return;
            GetQuoteEnabled = true;
            SimplePopupPresenter.DismissProgress();

            AlertViewModel alert;
            // The type is compared exactly, so a subclass of ConnectionError gets the general
            // error alert, not the retry alert.
            if (error.GetType() == typeof(ConnectionError))
            {
                alert = GetAlertViewModelForNoNetworkConnectionError();
                AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsConnectionErrorTag);
            }
            else
            {
                alert = GetAlertViewModelForGeneralError();
            }

            SimplePopupPresenter.ShowAlert(alert);
        }

        private void ShowAlertForReferredOrDeclined(bool referred, bool declined)
        {
            var alert = new AlertViewModel
            {
                Message = string.Format(ReplaceVehicleStrings.NeedMoreInformationMessageFormat,
                PhoneNumberStrings.MotorProductDeclinedOrReferredNumber, CommonStrings.CallConfirmationText)
            };

            // Tablets get a single OK button and no option to dial.
            if (_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet)
            {
                alert.NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null);
            }
            else
            {
                // The XOR picks the handler. Referred true and declined false gives the referred
                // handler, false and true gives the declined one, and both true makes the XOR
                // false, so the combined handler runs, which reports no analytics.
                var command = referred ^ declined ? 
                    (referred ? 
                        new NonMvvmCrossAsyncCommand(OnReferredErrorCallBellalinTapped) :
                        new NonMvvmCrossAsyncCommand(OnDeclinedErrorCallBellalinTapped)) :
                        new NonMvvmCrossAsyncCommand(OnReferredAndDeclinedErrorCallBellalinTapped);

                alert.PositiveAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.CallBellalin, command);
                alert.NegativeAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Cancel, null);
            }

            SimplePopupPresenter.ShowAlert(alert);
        }

        private AlertViewModel GetAlertViewModelForNoNetworkConnectionError()
        {
            // Retry re-runs GetQuote, so the button, progress popup and token source are reset as
            // on a first attempt.
            var retryConnectionCommand = new NonMvvmCrossAsyncCommand(OnConnectionErrorRetryTapped);
            var cancelRetryCommand = new NonMvvmCrossAsyncCommand(OnConnectionErrorCancelTapped);
            return new AlertViewModel
            {
                Message = ReplaceVehicleStrings.VehicleLookupConnectionErrorMessage,
                PositiveAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Retry, retryConnectionCommand),
                NegativeAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Cancel, cancelRetryCommand)
            };
        }

        private AlertViewModel GetAlertViewModelForGeneralError()
        {
            var alert = new AlertViewModel();

            // On a tablet the message is the unexpected-error text with an OK button; phones get a
            // Call and Cancel pair instead.
            if (_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet)
            {
                alert.Message = ErrorStrings.UnexpectedErrorWithNumber;
                alert.NeutralAction = new
                    System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null);
            }
            else
            {
                var callBellalinCommand = new NonMvvmCrossAsyncCommand(OnGeneralErrorCallBellalinTapped);
                var cancelCommand = new NonMvvmCrossAsyncCommand(OnGeneralErrorCancelTapped);

                alert.Message = ReplaceVehicleStrings.VehicleLookupUnexpectedErrorMessage;
                alert.PositiveAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.CallBellalin, callBellalinCommand);
                alert.NegativeAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Cancel, cancelCommand);
            }

            return alert;
        }

        private async Task OnConnectionErrorRetryTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsConnectionErrorRetryTappedTag);
            await GetQuote();
        }

        private Task OnReferredAndDeclinedErrorCallBellalinTapped()
        {
            // This dials the number shown in the referred or declined message, so the text and the
            // call use the same number. The referred and declined handlers call it after they
            // report their own tags.
            _phoneDialer.DialNumber(PhoneNumberStrings.MotorProductDeclinedOrReferredNumber);
            return Task.CompletedTask;
        }

        private Task OnReferredErrorCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsReferredErrorCallTappedTag);
            OnReferredAndDeclinedErrorCallBellalinTapped();
            return Task.CompletedTask;
        }

        private Task OnDeclinedErrorCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsDeclinedErrorCallTappedTag);
            OnReferredAndDeclinedErrorCallBellalinTapped();
            return Task.CompletedTask;
        }

        private Task OnConnectionErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsConnectionErrorCancelTappedTag);
            return Task.CompletedTask;
        }

        private Task OnGeneralErrorCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsMonitoredErrorCallBellalinTappedTag);
            _phoneDialer.DialNumber(PhoneNumberStrings.MotorProductManagePolicyNumber);
            return Task.CompletedTask;
        }

        private Task OnGeneralErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.AssumptionsMonitoredErrorCancelTappedTag);
            return Task.CompletedTask;
        }

        private bool IsRequestCancellationPending()
        {
            // A null source, meaning no request has been made yet, counts as not cancelled.
            return _tokenSource?.IsCancellationRequested ?? false;
        }

        private void CancelCurrentRequest()
        {
            _tokenSource?.Cancel();
        }
    }
}
