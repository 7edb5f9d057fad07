/*
 * Validates a registration number typed by the user and looks it up through the shared
 * replace-vehicle behavior. Keystrokes are filtered against an allowed character set loaded in
 * ViewIsInitializing, and Next is enabled while the text is not blank. A lookup first checks the
 * registration. It then runs with a fresh cancellation token that supersedes any earlier one. A
 * result with vehicles opens the confirm screen, while an empty result or an error shows an alert
 * chosen by error type and device idiom. Most alert buttons report an analytics action, and some
 * also dial the phone number or retry the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Models.Results.Errors;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle.ConfirmVehicle;
using Error = Bellalin.Mobile.Models.Results.Error;
using Tags = SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle.ReplaceVehicleTags;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class VehicleLookupViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Position of this screen in the journey, passed to the shared progress calculator.
        /// </summary>
        private const int JourneyPageNumber = 3;
        private string _registrationNumber;
        private bool _isNextEnabled;
        private bool _isLoading;
        /// <summary>
        /// Source for the most recent lookup; it is replaced on each lookup and cancelled by a
        /// newer lookup or by CancelRequest.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        /// <summary>
        /// Filled in ViewIsInitializing. ShouldChangeCharacters relies on it, so initialization
        /// must run before any text is filtered.
        /// </summary>
        private SortedSet<char> _allowedRegistrationCharacters;
        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;
        private readonly IPhoneDialer _phoneDialer;
        private readonly IDeviceInfo _deviceInfo;

        public IAsyncCommand LookupVehicleCommand =>
            new NonMvvmCrossAsyncCommand(LookupVehicle);

        public float JourneyProgress => JourneyProgressCalculator.CalculateProgress(JourneyPageNumber);

        public string RegistrationNumber
        {
            get => _registrationNumber;
            set
            {
                _registrationNumber = value;
                RaisePropertyChanged(() => RegistrationNumber);
                // Next follows whether the text has content. A running lookup sets it false, and
                // result or error handling sets it back to true.
                IsNextEnabled = _registrationNumber.IsNotNullOrWhitespace();
            }
        }

        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            private set
            {
                _isNextEnabled = value;
                RaisePropertyChanged(() => IsNextEnabled);
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// Keyed by the exact runtime error type, with three types sharing the generic unexpected
        /// message. ProcessError's indexer throws KeyNotFoundException for any type not listed
        /// here.
        /// </summary>
        private readonly IDictionary<Type, string> _replaceVehicleErrorToErrorMessage =
            new Dictionary<Type, string>
            {
                { typeof(UnknownError), ReplaceVehicleStrings.VehicleLookupUnexpectedErrorMessage },
                { typeof(ConnectionError), ReplaceVehicleStrings.VehicleLookupConnectionErrorMessage },
                { typeof(ServerError), ReplaceVehicleStrings.VehicleLookupUnexpectedErrorMessage },
                { typeof(AuthenticationError), ReplaceVehicleStrings.VehicleLookupUnexpectedErrorMessage },
                { typeof(NoResultError), ReplaceVehicleStrings.VehicleLookupInsufficientDataErrorMessage }
            };

        public VehicleLookupViewModel(IAnalyticsTracker analyticsTracker,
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
            // Every character of the resource string becomes an allowed character, including a
            // space if the string contains one.
            _allowedRegistrationCharacters = new SortedSet<char>(ReplaceVehicleStrings.EnterRegistrationAllowedCharacters.ToCharArray());
            AnalyticsTracker.ReportAppState(Tags.VehicleLookupPageTag);
        }

        /// <summary>
        /// Builds the text the field would hold after the edit and accepts it only if the character
        /// check passes. A non-empty replacement is inserted at startIndex. An empty replacement
        /// with startIndex inside the text removes everything from startIndex to the end, so "AB12
        /// CD" with startIndex 4 becomes "AB12". An empty replacement at or past the end leaves the
        /// text unchanged.
        /// </summary>
        public bool ShouldChangeCharacters(string original, string replacement, int startIndex)
        {
            string result = original;
            if (replacement.Length > 0)
            {
                result = original.Insert(startIndex, replacement);
            }
            else if (startIndex < original.Length)
            {
                result = original.Remove(startIndex);
            }

            return !ContainsInvalidCharacters(result);
        }

        /// <summary>
        /// Does nothing before the first lookup. Afterwards it marks the current request cancelled,
        /// so its outcome is discarded when it returns.
        /// </summary>
        public void CancelRequest() => _tokenSource?.Cancel();

        private AlertViewModel GetAlertViewModelForGeneralError(string errorMessage, string tabletErrorMessage)
        {
            // Tablets get a single OK button with no command and the tablet message. Other devices
            // get Call and Cancel buttons with the normal message.
            if (_deviceInfo.DeviceIdiom == DeviceIdiom.Tablet)
            {
                var neutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null);
                return CreateAlert(null, tabletErrorMessage, null, null, neutralAction);
            }

            var positiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.CallBellalin, new NonMvvmCrossAsyncCommand(OnErrorCallBellalinTapped));
            var negativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, new NonMvvmCrossAsyncCommand(OnErrorCancelTapped));
            return CreateAlert(null, errorMessage, positiveAction, negativeAction);
        }

        private bool ContainsInvalidCharacters(string text)
        {
            var containsInvalidChar = false;

            if (text != null)
            {
                // Rejects any character outside the allowed set and any run of two spaces; for
                // example, "AB  12" fails even when a space is allowed. Null text counts as valid.
                containsInvalidChar = text.ToCharArray().Any(c => !_allowedRegistrationCharacters.Contains(c)) || text.Contains("  ");
            }

            return containsInvalidChar;
        }

        private async System.Threading.Tasks.Task LookupVehicle()
        {
            // Validity is judged by the behavior. An invalid number shows an OK alert, and no
            // request is made.
            if (_replaceVehicleBehavior.IsValidRegistration(RegistrationNumber))
            {
                IsLoading = true;
                IsNextEnabled = false;
                // Cancelling the previous source makes a lookup still in flight drop its result
                // when it returns.
                _tokenSource?.Cancel();
                _tokenSource = new CancellationTokenSource();
                // The local copy ties the checks below to this request, even after a later lookup
                // replaces the field.
                var tokenSource = _tokenSource;
                try
                {
                    var result = await _replaceVehicleBehavior.LookupVehicle(RegistrationNumber, tokenSource.Token);
                    // A cancelled request returns without resetting the loading or Next state.
                    if (tokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    // A null ResultData is treated as a failure, and the accompanying Error is
                    // handled instead.
                    if (result.ResultData != null)
                    {
                        ProcessVehicleLookupResult(result.ResultData);
                    }
                    else
                    {
                        ProcessError(result.Error);
                    }
                }
                catch (Exception)
                {
                    // Any exception, including cancellation, is reported as UnknownError;
                    // nothing is shown if this request's token was cancelled.
                    if (tokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    ProcessError(new UnknownError());
                }
            }
            else
            {
                var neutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(InvalidRegistrationNumberErrorAcknowledged));
                var errorAlert = CreateAlert(null, ReplaceVehicleStrings.InvalidRegistrationNumberMessage, null, null, neutralAction);
                SimplePopupPresenter.ShowAlert(errorAlert);
            }
        }

        private void ProcessVehicleLookupResult(VehicleLookupResult result)
        {
            // Checks the field, meaning the latest request, so a cancellation requested after the
            // await still suppresses the screen update.
            if (_tokenSource?.IsCancellationRequested == true)
            {
                return;
            }

            IsLoading = false;
            IsNextEnabled = true;
            // An empty vehicle list is not treated as an error but shows the can't-find alert.
            // Otherwise the confirm screen opens without any navigation data.
            if (result.Vehicles.Count == 0)
            {
                ShowNoVehiclesReturnedAlert();
            }
            else
            {
                SimpleNavigator.NavigateTo<ConfirmVehicleViewModel>();
            }
        }

        private void ProcessError(Error error)
        {
            if (_tokenSource?.IsCancellationRequested == true)
            {
                return;
            }

            var replaceVehicleErrorMessage = _replaceVehicleErrorToErrorMessage[error.GetType()];
            IsLoading = false;
            IsNextEnabled = true;
            AlertViewModel alertViewModel;
            // Connection errors offer Retry, which reruns the whole lookup with the current
            // registration. They are also reported as their own app state.
            if (error.GetType() == typeof(ConnectionError))
            {
                var positiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.Retry, new NonMvvmCrossAsyncCommand(OnConnectionErrorRetryTapped));
                var negativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Cancel, new NonMvvmCrossAsyncCommand(OnConnectionErrorCancelTapped));
                alertViewModel = CreateAlert(null, replaceVehicleErrorMessage, positiveAction, negativeAction);
                AnalyticsTracker.ReportAppState(Tags.VehicleLookupConnectionErrorTag);
            }
            else if (error.GetType() == typeof(NoResultError))
            {
                // No-result errors use their own tablet message. Every other mapped type falls
                // back to the generic unexpected-error text on tablets.
                alertViewModel = GetAlertViewModelForGeneralError(replaceVehicleErrorMessage, ReplaceVehicleStrings.VehicleLookupInsufficientDataTabletErrorMessage);
            }
            else
            {
                alertViewModel = GetAlertViewModelForGeneralError(replaceVehicleErrorMessage, ErrorStrings.UnexpectedErrorWithNumber);
            }

            SimplePopupPresenter.ShowAlert(alertViewModel);
        }

        private System.Threading.Tasks.Task InvalidRegistrationNumberErrorAcknowledged()
        {
            AnalyticsTracker.ReportUserAction(Tags.InvalidRegistrationNumberErrorAcknowledgedTag);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private System.Threading.Tasks.Task OnErrorCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupMonitoredErrorCallBellalinTappedTag);
            _phoneDialer.DialNumber(PhoneNumberStrings.MotorProductManagePolicyNumber);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private System.Threading.Tasks.Task OnErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupMonitoredErrorCancelTappedTag);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private async System.Threading.Tasks.Task OnConnectionErrorRetryTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupConnectionErrorRetryTappedTag);
            // Reruns validation and the request using whatever RegistrationNumber holds at the
            // time of the tap.
            await LookupVehicle();
        }

        private System.Threading.Tasks.Task OnConnectionErrorCancelTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupConnectionErrorCancelTappedTag);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private System.Threading.Tasks.Task OnCannotFindVehicleCallBellalinTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupCannotFindVehicleCallBellalinTappedTag);
            _phoneDialer.DialNumber(PhoneNumberStrings.MotorProductManagePolicyNumber);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Only records the tap; unlike the connection-error Retry, it does not start another
        /// lookup.
        /// </summary>
        private System.Threading.Tasks.Task OnCannotFindVehicleRetryTapped()
        {
            AnalyticsTracker.ReportUserAction(Tags.VehicleLookupCannotFindVehicleRetryTappedTag);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void ShowNoVehiclesReturnedAlert()
        {
            var positiveAction = new Tuple<string, IAsyncCommand>(CommonStrings.CallBellalin, new NonMvvmCrossAsyncCommand(OnCannotFindVehicleCallBellalinTapped));
            var negativeAction = new Tuple<string, IAsyncCommand>(CommonStrings.Retry, new NonMvvmCrossAsyncCommand(OnCannotFindVehicleRetryTapped));
            var alert = CreateAlert(ReplaceVehicleStrings.CantFindVehicle, ReplaceVehicleStrings.CantFindVehicleAlertText, positiveAction, negativeAction);
            SimplePopupPresenter.ShowAlert(alert);
        }

        /// <summary>
        /// Action slots left out default to null, so callers pass only the buttons they need.
        /// </summary>
        private AlertViewModel CreateAlert(string title,
                                           string message,
                                           Tuple<string, IAsyncCommand> positiveAction = null,
                                           Tuple<string, IAsyncCommand> negativeAction = null,
                                           Tuple<string, IAsyncCommand> neutralAction = null) =>
            new AlertViewModel
            {
                Title = title,
                Message = message,
                PositiveAction =  positiveAction,
                NegativeAction = negativeAction,
                NeutralAction = neutralAction
            };
    }
}
