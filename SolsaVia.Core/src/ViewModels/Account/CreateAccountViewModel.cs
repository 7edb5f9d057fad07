/*
 * Builds the fast-track account-creation form and acts on how registration ends. CreateElements
 * sets the create-account operation's ContainingViewModel first, then hands it a model of the
 * fast-track code, commands and callbacks, and the operation builds the sections from it. Continue
 * shows a progress popup. Success ends the registration performance measurement and resets
 * navigation to login, passing the entered password. Failure dismisses the progress popup, then
 * turns the error into a field message, a popup or another screen. The help, terms, privacy and
 * marketing links each report an analytics action before they navigate or show an alert.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Models.User;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Terms;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Application.Support.Diagnostics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Core.ViewModels.Terms;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Account
{
	public class CreateAccountViewModel : BaseSolsaViaElementBasedViewModel
	{
		public override string Title { get { return CreateAccountStrings.Title; } }

		private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
		private readonly ICreateAccountOperation _createAccountOperation;
		private readonly IAnalyticsTracker _analyticsTracker;
		private readonly IWebNavigator _webNavigator;
		private readonly IDiagnosticsTracker _diagnosticsTracker;
		private readonly AppConfiguration _appConfig;

		public CreateAccountViewModel(
			IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
			ICreateAccountOperation createAccountOperation,
			IAnalyticsTracker analyticsTracker,
			IWebNavigator webNavigator,
			IDiagnosticsTracker diagnosticsTracker,
			AppConfiguration appConfig)
		{
			_webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
			_createAccountOperation = createAccountOperation;
			_appConfig = appConfig;
			_analyticsTracker = analyticsTracker;
			_webNavigator = webNavigator;
			_diagnosticsTracker = diagnosticsTracker;
		}

		public override void ViewIsInitializing()
		{
			base.ViewIsInitializing();
			// Runs on every view initialisation, so the page state is reported again each time the
			// view is set up.
			_analyticsTracker.ReportAppState(AccountTags.FastTrackRegistrationPersonalInformationPageTag);
		}

		protected override IList<ElementSectionViewModel> CreateElements()
		{
			// The operation gets its back-reference here rather than in the constructor, so it is
			// set before every build of the sections.
			_createAccountOperation.ContainingViewModel = this;

			// FastTrackCode comes from the CreateAccountNavigationData that
			// FastTrackRegistrationViewModel encodes before it navigates here. The error callback
			// passes its handling to DismissProgress as a callback, so the progress popup shown by
			// Continue is closed as part of reporting the error.
			return _createAccountOperation.CreateElementSections(new CreateAccountOperationModel()
			{
				FastTrackCode = GetNavigationContext<CreateAccountNavigationData>().FastTrackCode,
				ElementUpdater = ElementUpdater,
				NeedHelpCommand = new NonMvvmCrossAsyncCommand<string>(NeedHelpAction),
				ContinueCallbackCommand = new NonMvvmCrossAsyncCommand(TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage))),
				MarketingInformationCommand = new NonMvvmCrossAsyncCommand(MarketingInformationAction),
				TermsDetail = new TermsDetail(
					TermsDisplayType.Activated,
					new NonMvvmCrossAsyncCommand(TermsOfUseAction),
					new NonMvvmCrossAsyncCommand(PrivacyPolicyAction)
				),
				OnRegistrationSuccess = TaskUtils.CompletedTaskFromAction(HandleRegistrationSuccess),
				OnRegistrationError = TaskUtils.CompletedTaskFromAction<UserRegistrationError>(error => SimplePopupPresenter.DismissProgress(() => HandleRegistrationError(error)))
			});
		}

		/// <summary>
		/// Ends the FastTrackRegistration performance operation and closes the progress popup
		/// opened by Continue. It then navigates to the login root, which replaces the stack, with
		/// the password read from the operation encoded into the parameters.
		/// </summary>
		private void HandleRegistrationSuccess()
		{
			_diagnosticsTracker.GetOperationPerformanceTracker().OperationEnded(StringResources.AppDynamics.RegistrationOperations.FastTrackRegistration);

			SimplePopupPresenter.DismissProgress();
			
			var parameters = new LoginNavigationData()
			{
				Password = _createAccountOperation.Password,
			}.EncodeIntoDictionary();

			SimpleNavigator.NavigateToRoot<LoginViewModel>(parameters);
		}

		/// <summary>
		/// DateOfBirthMismatch, EmailAlreadyUsed and InvalidEmail become inline field messages.
		/// AccountLocked resets navigation to the password reset prompt. NetworkError and any other
		/// value show a dismissible popup. PortcullisDetected is reported to analytics and then
		/// pushed on top of this screen, so the user can come back to it.
		/// </summary>
		private void HandleRegistrationError(UserRegistrationError error)
		{
			switch (error)
			{
				case UserRegistrationError.DateOfBirthMismatch:
					SetDateOfBirthError(CreateAccountStrings.MismatchedDateOfBirthError);
					break;
				case UserRegistrationError.EmailAlreadyUsed:
					SetEmailError(CreateAccountStrings.EmailUsedError);
					break;
				case UserRegistrationError.AccountLocked:
					SimpleNavigator.NavigateToRoot<AccountLockedPasswordResetPromptViewModel>();
					break;
				case UserRegistrationError.InvalidEmail:
					SetEmailError(CreateAccountStrings.InvalidEmailError);
					break;
				case UserRegistrationError.NetworkError:
					ShowPopupError(ErrorStrings.NoNetworkConnectionError);
					break;
				case UserRegistrationError.PortcullisDetected:
					_analyticsTracker.ReportUserAction(AccountTags.FastTrackRegistrationCreateAccountPortcullisDetected);
					SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
					break;
				default:
					ShowPopupError(ErrorStrings.FastTrackGenericErrorMessage);
					break;
			}
		}

		private Task NeedHelpAction(string args)
		{
			_analyticsTracker.ReportUserAction(AccountTags.NavigateToHelpTapped);
			SimpleNavigator.NavigateToModal<AppAccountHelpViewModel>();
			return Task.CompletedTask;
		}

		private Task TermsOfUseAction()
		{
			_analyticsTracker.ReportUserAction(AccountTags.NavigateToTermsOfUseTapped);
			SimpleNavigator.NavigateTo<UpfrontTermsOfUseViewModel>();
			return Task.CompletedTask;
		}

		private async Task PrivacyPolicyAction()
		{
			_analyticsTracker.ReportUserAction(AccountTags.NavigateToPrivacyPolicyTapped);
			// The privacy address is joined from the configured base URL and path and then
			// exchanged for an unauthenticated web journey URI. When that call returns null,
			// nothing is opened.
			var uri = UriConcatenator.CreateUri(_appConfig.BellalinBaseUrl, SupportPaths.PrivacyPolicyPath);
			Uri journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(uri.ToString());
			if (journeyUri != null)
			{
				_webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
			}
		}

		private Task MarketingInformationAction()
		{
			_analyticsTracker.ReportUserAction(AccountTags.DisplayMarketingEmailsInfoTapped);

			// The alert holds body text and a link line that reuses PrivacyPolicyAction. Its
			// single Ok button carries a null command, so it only closes the alert.
			var alert = new ElementBasedAlertViewModel()
			{
				ElementViewModels = new List<ElementViewModel>()
					{
					new ElementTextViewModel(
						text: CreateAccountStrings.MarketingDescription,
						style: ElementTextStyle.Body
					),
					new ElementLinksViewModel(
						textActions: new List<KeyValuePair<string, IAsyncCommand>>()
							{
								new KeyValuePair<string, IAsyncCommand>(
									AuthenticationStringResources.MarketingInformationLinkText,
									new NonMvvmCrossAsyncCommand(PrivacyPolicyAction)
								)
							},
						message: AuthenticationStringResources.MarketingInformationDetails,
						doNotTranslateTokens: true,
						margins: new ElementMargins(ElementMargin.Medium),
						textStyle: ElementTextStyle.Link
					)
				},
				NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
			};

			SimplePopupPresenter.ShowElementBasedAlert(alert);
			return Task.CompletedTask;
		}

		/// <summary>
		/// Setting the date-of-birth message clears both email messages, so only one registration
		/// error shows at a time.
		/// </summary>
		private void SetDateOfBirthError(string error)
		{
			_createAccountOperation.DateOfBirthError = error;
			_createAccountOperation.EmailError = null;
			_createAccountOperation.ConfirmationEmailError = null;
		}

		/// <summary>
		/// Mirrors SetDateOfBirthError: the email message is set and the confirmation-email and
		/// date-of-birth messages are cleared.
		/// </summary>
		private void SetEmailError(string error)
		{
			_createAccountOperation.EmailError = error;
			_createAccountOperation.ConfirmationEmailError = null;
			_createAccountOperation.DateOfBirthError = null;
		}

		
		/// <summary>
		/// A plain alert with the message and a lone Ok button whose null command just closes it.
		/// </summary>
		private void  ShowPopupError(string message)
		{
			var alert = new AlertViewModel
			{
				Message = message,
				NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
			};

			SimplePopupPresenter.ShowAlert(alert);
		}
	}
}
