/*
 * Entry screen for fast-track registration. The user enters an activation code, which is stored on
 * the registration operation and validated under a progress popup and a performance measurement. A
 * valid code opens CreateAccountViewModel with that code. Every other status maps to an inline
 * message, a retry alert or the Portcullis detail screen. Two other buttons lead to web
 * registration set-up and to the help modal. Because the code lives on the operation, the Retry
 * button in the connectivity alert can validate it again without being passed it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Logging;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Account
{
	public class FastTrackRegistrationViewModel : BaseSolsaViaElementBasedViewModel
    {
        public override string Title { get { return ViewTitleStrings.FastTrackRegistrationTitle; } }

        /// <summary>
        /// Holds no value of its own; it reads and writes the operation's Code, so the operation
        /// and this view model always see the same code.
        /// </summary>
        public string FastTrackActivationCode {
            get { return _fastTrackRegistrationOperation.Code; }
            set
            {
                _fastTrackRegistrationOperation.Code = value;
            }
        }        
        
        private readonly IFastTrackRegistrationOperation _fastTrackRegistrationOperation;
        private readonly IAnalyticsTracker _analyticsTracker;
		private readonly IDiagnosticsTracker _diagnosticsTracker;

        public FastTrackRegistrationViewModel(IFastTrackRegistrationOperation fastTrackRegistrationOperation, IAnalyticsTracker analyticsTracker, IDiagnosticsTracker diagnosticsTracker)
        {
            _fastTrackRegistrationOperation = fastTrackRegistrationOperation;
            _analyticsTracker = analyticsTracker;
			_diagnosticsTracker = diagnosticsTracker;
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();
            // Unlike CreateAccountViewModel, the operation's back-reference is set at
            // initialisation. Initialising this screen also ends the UserHasNoAccount performance
            // operation.
            _fastTrackRegistrationOperation.ContainingViewModel = this;
			_diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(StringResources.AppDynamics.RegistrationOperations.UserHasNoAccount);
            _analyticsTracker.ReportAppState(AccountTags.FastTrackRegistrationPageTag);
		}

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            return _fastTrackRegistrationOperation.CreateElementSections(new FastTrackRegistrationOperationModel
            {
                ElementUpdater = ElementUpdater,
                ValidateFastTrackCodeAction = FirstTimeValidateFastTrackCode,
                RegisterFastTrackAction = StartRegistrationJourney,
                StartHelpJourneyAction = StartHelpJourney,
            });
        }

		/// <summary>
		/// Stores the entered code before validating, so that RetryFastTrackCode and later
		/// navigation use it.
		/// </summary>
		private async Task FirstTimeValidateFastTrackCode(string code)
		{
			_analyticsTracker.ReportUserAction(AccountTags.FastTrackRegistrationContinueTapped);

			FastTrackActivationCode = code;
			await RetryFastTrackCode();
		}

		/// <summary>
		/// Brackets the validation call with start and end performance markers. It awaits the
		/// progress dismissal before it navigates or shows an error. For a Valid code it navigates
		/// first and then clears the error message, so no stale message remains if the user comes
		/// back to this screen.
		/// </summary>
		private async Task RetryFastTrackCode()
		{
			_diagnosticsTracker.GetOperationPerformanceTracker().OperationStarted(StringResources.AppDynamics.RegistrationOperations.FastTrackCodeValidation);
			SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);
           
			var status = await _fastTrackRegistrationOperation.ValidateCode();
			_diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(StringResources.AppDynamics.RegistrationOperations.FastTrackCodeValidation);

			await SimplePopupPresenter.DismissProgressAsync();
            if (status == UserRegistrationCodeValidationStatus.Valid)
            {
                await StartFastTrackRegistrationJourney();
				_fastTrackRegistrationOperation.UpdateFastTrackValidationErrorMessage(null);
            }
            else
            {
				HandleFastTrackValidationError(status);
            }
		}

        /// <summary>
        /// Encodes the current code into CreateAccountNavigationData, which CreateAccountViewModel
        /// reads back through GetNavigationContext.
        /// </summary>
        private Task StartFastTrackRegistrationJourney()
        {
            Logger.Log();
            var createAccountParameters = new CreateAccountNavigationData
            {
                FastTrackCode = FastTrackActivationCode
            }.EncodeIntoDictionary();

            SimpleNavigator.NavigateTo<CreateAccountViewModel>(createAccountParameters);
			return Task.CompletedTask;

		}

		/// <summary>
		/// Used and AlreadyRegistered share one message, as do Connectivity and NoNetwork. For
		/// those two, Retry reruns RetryFastTrackCode with the stored code, and Cancel carries a
		/// null command that only closes the alert. Unlisted statuses get the generic fast-track
		/// message inline.
		/// </summary>
		private void HandleFastTrackValidationError(UserRegistrationCodeValidationStatus status)
		{
			switch (status)
			{
				case UserRegistrationCodeValidationStatus.Invalid:
					_fastTrackRegistrationOperation.UpdateFastTrackValidationErrorMessage(AccountStrings.FastTrackCodeInvalid);
					break;
				case UserRegistrationCodeValidationStatus.Used:
				case UserRegistrationCodeValidationStatus.AlreadyRegistered:
					_fastTrackRegistrationOperation.UpdateFastTrackValidationErrorMessage(AccountStrings.FastTrackCodeUsed);
					break;
				case UserRegistrationCodeValidationStatus.Expired:
					_fastTrackRegistrationOperation.UpdateFastTrackValidationErrorMessage(AccountStrings.FastTrackCodeExpired);
					break;
				case UserRegistrationCodeValidationStatus.Portcullis:
					_analyticsTracker.ReportAppState(AccountTags.FastTrackRegistrationCodeValidationPortcullisActivatedTag);
					SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
					break;
				case UserRegistrationCodeValidationStatus.Connectivity:
				case UserRegistrationCodeValidationStatus.NoNetwork:
					SimplePopupPresenter.ShowAlert(new AlertViewModel
					{
						Message = ErrorStrings.CheckConnectionError,
						PositiveAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Retry, new Bellalin.Mobile.Application.Support.Async.Command.NonMvvmCrossAsyncCommand(RetryFastTrackCode)),
						NegativeAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Cancel, null)
					});
					break;
				default:
					_fastTrackRegistrationOperation.UpdateFastTrackValidationErrorMessage(ErrorStrings.FastTrackGenericErrorMessage);
					break;
			}
		}

        /// <summary>
        /// Starts the WebRegistration performance operation before it opens the web registration
        /// set-up screen.
        /// </summary>
        private Task StartRegistrationJourney()
        {
            Logger.Log();
			_diagnosticsTracker.GetOperationPerformanceTracker().OperationStarted(StringResources.AppDynamics.RegistrationOperations.WebRegistration);
            _analyticsTracker.ReportUserAction(AccountTags.FastTrackRegistrationCreateAccountTapped);
            SimpleNavigator.NavigateTo<RegistrationSetUpViewModel>();

            return Task.CompletedTask;
        }

        private Task StartHelpJourney()
        {
            Logger.Log();
            _analyticsTracker.ReportUserAction(AccountTags.FastTrackRegistrationNeedHelpTapped);
            SimpleNavigator.NavigateToModal<AppAccountHelpViewModel>();
            return Task.CompletedTask;
        }
    }
}
