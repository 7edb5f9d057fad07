/*
 * Drives the first registration screen, where the user enters an email and password and accepts
 * terms. CreateElements hands IRegistrationSetUpOperation a RegistrationOperationModel filled with
 * this view model's callbacks, and the operation raises them as the user interacts. Email
 * validation shows a progress popup when it starts. When it completes, the password is taken out
 * of the operation, the popup is dismissed, and the status decides what happens next: moving on to
 * RegistrationTellUsAboutYourselfViewModel with the entered details, opening the
 * PortcullisDetected page, or showing an error alert. The help, terms, privacy and marketing
 * callbacks each report an analytics action before navigating or showing content.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Core.ViewModels.Account
{
    public class RegistrationSetUpViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Alert text for failed email checks. Valid and PortcullisDetected are handled before this
        /// map is consulted, and any status missing from it falls back to
        /// ErrorStrings.GenericError.
        /// </summary>
        private static readonly IDictionary<EmailValidationStatus, string> ErrorMap = new Dictionary<EmailValidationStatus, string>
        {
            {EmailValidationStatus.EmailInvalid, ErrorStrings.EmailInvalidError},
            {EmailValidationStatus.InUse, ErrorStrings.EmailAlreadyTakenError},
            {EmailValidationStatus.CommsFailure, ErrorStrings.NoNetworkConnectionError}
        };

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IRegistrationSetUpOperation _registrationSetUpOperation;
        private readonly IWebNavigator _webNavigator;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly AppConfiguration _appConfig;

        public override string Title => ViewTitleStrings.RegistrationTitle;

        public RegistrationSetUpViewModel(IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior, IRegistrationSetUpOperation registrationSetUpOperation, IWebNavigator webNavigator, IAnalyticsTracker analyticsTracker, AppConfiguration appConfig)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _registrationSetUpOperation = registrationSetUpOperation;
            _webNavigator = webNavigator;
            _analyticsTracker = analyticsTracker;
            _appConfig = appConfig;
        }

        /// <summary>
        /// Reports the page-view analytics state once the base initialization has run.
        /// </summary>
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(AccountTags.RegistrationSetupPageTag);
        }

        /// <summary>
        /// Points the operation back at this view model, then asks it for the sections that the
        /// screen shows. The continue callback only records analytics. The two email validation
        /// callbacks bracket the check with the progress popup, which is shown here and dismissed
        /// in HandleEmailValidationCompleted.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            _registrationSetUpOperation.ContainingViewModel = this;

            return _registrationSetUpOperation.CreateElementSections(new RegistrationOperationModel
            {
                ElementUpdater = ElementUpdater,
                NeedHelpAction = new NonMvvmCrossAsyncCommand<string>(RegistrationNeedHelpAction),
                ContinueCallbackAction = TaskUtils.CompletedTaskFromAction(() => _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupContinueTapped)),
                MarketingInformationCommand = MarketingInformationAction,
                TermsDetail = new TermsDetail(TermsDisplayType.Check, new NonMvvmCrossAsyncCommand(RegistrationTermsOfUseAction), new NonMvvmCrossAsyncCommand(RegistrationPrivacyPolicyAction)),
                OnEmailValidationStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage)),
                OnEmailValidationCompleted = TaskUtils.CompletedTaskFromAction<EmailValidationStatus>(HandleEmailValidationCompleted)
            });
        }

        /// <summary>
        /// Takes the password into a local before ClearPassword runs, so the closure below still
        /// holds it once the operation's copy is cleared; swapping these two lines would forward
        /// whatever Password returns after clearing. The status is acted on only inside the
        /// dismissal callback, after the progress popup has gone.
        /// </summary>
        private void HandleEmailValidationCompleted(EmailValidationStatus status)
        {
            var password = _registrationSetUpOperation.Password;
            _registrationSetUpOperation.ClearPassword();
            SimplePopupPresenter.DismissProgress(() => HandleEmailValidationAfterDismiss(password, status));
        }

        /// <summary>
        /// Chooses the next step from the validation status. For example, Valid moves forward,
        /// PortcullisDetected opens its detail page, and InUse shows
        /// ErrorStrings.EmailAlreadyTakenError.
        /// </summary>
        private void HandleEmailValidationAfterDismiss(string password, EmailValidationStatus status)
        {
            if (status == EmailValidationStatus.Valid)
            {
                _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupEmailValidationCompletedPageTag);
                // Email and opt-in are read from the operation at this moment, but the password
                // comes from the value captured before clearing.
                // RegistrationTellUsAboutYourselfViewModel reads this data back with
                // GetNavigationContext<CreateAccountNavigationData>.
                var navigationData = new CreateAccountNavigationData
                {
                    EmailAddress = _registrationSetUpOperation.Email,
                    Password = password,
                    EmailMarketingOptIn = _registrationSetUpOperation.HasOptedIn
                };

                SimpleNavigator.NavigateTo<RegistrationTellUsAboutYourselfViewModel>(navigationData.EncodeIntoDictionary());
            }
            else if (status == EmailValidationStatus.PortcullisDetected)
            {
                _analyticsTracker.ReportAppState(AccountTags.RegistrationPortcullisDetectedTag);
                SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
            }
            else
            {
                // Looks up the alert text: for example, CommsFailure gives
                // ErrorStrings.NoNetworkConnectionError, and any status without an entry gives
                // ErrorStrings.GenericError. The alert's single OK button carries a null command.
                var message = ErrorMap.TryGetValue(status, out var errorString) ? errorString : ErrorStrings.GenericError;
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Message = message,
                    NeutralAction = Tuple.Create(CommonStrings.Ok, (IAsyncCommand)null)
                });
            }
        }

        /// <summary>
        /// The string argument is ignored; the help page opens modally.
        /// </summary>
        private Task RegistrationNeedHelpAction(string args)
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupNeedHelpTapped);
            SimpleNavigator.NavigateToModal<AppAccountHelpViewModel>(null, true);
            return Task.CompletedTask;
        }

        private Task RegistrationTermsOfUseAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupTermsOfUseTapped);
            SimpleNavigator.NavigateTo<UpfrontTermsOfUseViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the privacy policy address from the configured base URL and
        /// SupportPaths.PrivacyPolicyPath, then asks the deep-link behavior for an unauthenticated
        /// web journey to it. When that returns null, nothing is opened and no message is shown.
        /// This method is also used as the link command in the marketing alert.
        /// </summary>
        private async Task RegistrationPrivacyPolicyAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupPrivacyPolicyTapped);
            var uri = UriConcatenator.CreateUri(_appConfig.BellalinBaseUrl, SupportPaths.PrivacyPolicyPath);
            var journeyUri = await _webDeepLinkJourneyBehavior.GetUnauthenticatedWebJourneyAsync(uri.ToString());
            if (journeyUri != null)
            {
                _webNavigator.OpenUrlInternally(journeyUri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Shows an element-based alert made of the marketing description paragraph and a links
        /// element whose one link runs RegistrationPrivacyPolicyAction. The links element has large
        /// margins on all four sides, and the alert has an OK button with no command.
        /// </summary>
        private Task MarketingInformationAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationSetupMarketingInformationTapped);

            var alert = new ElementBasedAlertViewModel
            {
                ElementViewModels = new List<ElementViewModel>
                {
                    new ElementTextViewModel(CreateAccountStrings.MarketingDescription, textStyle: ElementTextStyle.Paragraph),
                    new ElementLinksViewModel(
                        new List<KeyValuePair<string, IAsyncCommand>>
                        {
                            new KeyValuePair<string, IAsyncCommand>(AuthenticationStringResources.MarketingInformationLinkText, new NonMvvmCrossAsyncCommand(RegistrationPrivacyPolicyAction))
                        },
                        AuthenticationStringResources.MarketingInformationDetails,
                        true,
                        new ElementMargins(ElementMargin.Large, ElementMargin.Large, ElementMargin.Large, ElementMargin.Large),
                        ElementTextStyle.Link)
                },
                NeutralAction = Tuple.Create(CommonStrings.Ok, (IAsyncCommand)null)
            };

            SimplePopupPresenter.ShowElementBasedAlert(alert);
            return Task.CompletedTask;
        }
    }
}
