/*
 * Runs the registration step where the user identifies their policy. CreateElements takes the
 * details gathered earlier from the navigation context, resolves a named operation to build the
 * form, and hands it callbacks for help, continue and the validation result. Continue reports
 * analytics and shows a progress popup. The later validation callback dismisses that popup and
 * either returns to login carrying the entered password or shows an error alert. The navigation
 * data captured in CreateElements is kept in a field so the login step can read the password after
 * validation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Support;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;
using AccountTags = SolsaVia.Core.StringResources.Analytics.AccountTags;

namespace SolsaVia.Core.ViewModels.Account
{
    public class RegistrationFindYourPolicyViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Set only in CreateElements and read in NavigateToLogin, so elements must be created
        /// before a successful validation is handled.
        /// </summary>
        private CreateAccountNavigationData _navigationData;

        private readonly ILazyResolver<IElementSectionViewModelOperation<RegistrationOperationModel>> _resolver;
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => ViewTitleStrings.RegistrationTitle;

        public RegistrationFindYourPolicyViewModel(
            ILazyResolver<IElementSectionViewModelOperation<RegistrationOperationModel>> resolver,
            IAnalyticsTracker analyticsTracker
        )
        {
            _resolver = resolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _analyticsTracker.ReportAppState(AccountTags.RegistrationFindYourPolicyPageTag);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            _navigationData = GetNavigationContext<CreateAccountNavigationData>();

            // The operation is resolved by name on each element build and is given this view model
            // as its container before it builds any sections.
            var operation = _resolver.Resolve("RegistrationFindYourPolicyOperation");

            operation.ContainingViewModel = this;
            // The earlier registration fields are copied into the model; the password is left out
            // and stays in the navigation data for the login step.
            return operation.CreateElementSections(new RegistrationOperationModel
            {
                FirstName = _navigationData.FirstName,
                LastName = _navigationData.LastName,
                DateOfBirth = _navigationData.DateOfBirth,
                Postcode = _navigationData.Postcode,
                EmailMarketingOptIn = _navigationData.EmailMarketingOptIn,
                ElementUpdater = ElementUpdater,
                NeedHelpAction = new NonMvvmCrossAsyncCommand<string>(RegistrationNeedHelpAction),
                PolicyNumberHelpAction = new NonMvvmCrossAsyncCommand(RegistrationPolicyNumberNeedHelpAction),
                ContinueCallbackAction = ContinueAction,
                OnPolicyValidation = TaskUtils.CompletedTaskFromAction<PolicyValidationStatus>(status =>
                    HandlePolicyValidationCompleted(status))
            });
        }

        /// <summary>
        /// Shows an informational popup about the policy number after recording the tap; its OK
        /// button has no attached command.
        /// </summary>
        private Task RegistrationPolicyNumberNeedHelpAction()
        {
            _analyticsTracker.ReportUserAction(
                AccountTags.RegistrationFindYourPolicyPolicyNumberNeedHelpTapped);

            ElementBasedAlertViewModel alert = new ElementBasedAlertViewModel()
            {
                ElementViewModels = GetPolicyNumberPopupElements(),
                NeutralAction =
                    new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                        null)
            };

            SimplePopupPresenter.ShowElementBasedAlert(alert);
            return Task.CompletedTask;
        }
        /// <summary>
        /// The string supplied by the help element is ignored; the help screen is opened modally.
        /// </summary>
        private Task RegistrationNeedHelpAction(string _)
        {
            _analyticsTracker.ReportUserAction(
                AccountTags.RegistrationFindYourPolicyNeedHelpTapped);

            SimpleNavigator.NavigateToModal<AppAccountHelpViewModel>(null, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the popup body: a centred title and detail text, a centred lead-in followed by
        /// four confirmable items, then another centred line and one more confirmable item.
        /// </summary>
        private IList<ElementViewModel> GetPolicyNumberPopupElements()
        {
            // Shared margins for the confirmable items; the centred text lines each build their
            // own margin set instead.
            var policyTextMargins = new ElementMargins(
                ElementMargin.Small,
                ElementMargin.None,
                ElementMargin.Small,
                ElementMargin.Medium);
            return new List<ElementViewModel>()
            {
                new ElementTextViewModel(AccountStrings.YourPolicyNumberTitle, alignment: Alignment.Centre ),
                new ElementTextViewModel(AccountStrings.YourPolicyNumberDetail),
                new ElementTextViewModel(AccountStrings.YourPolicyNumberDetailFindIt, margins: new ElementMargins(ElementMargin.Small, ElementMargin.Small, ElementMargin.Small, ElementMargin.Medium),alignment: Alignment.Centre ),
                new ElementConfirmableTextViewModel(AccountStrings.YourPolicyNumberDetailPolicyPlan,margins: policyTextMargins),
                new ElementConfirmableTextViewModel(AccountStrings.YourPolicyNumberDetailYearly,margins: policyTextMargins),
                new ElementConfirmableTextViewModel(AccountStrings.YourPolicyNumberDetailCorrespondence,margins: policyTextMargins),
                new ElementConfirmableTextViewModel(AccountStrings.YourPolicyNumberDetailDirectDebit, margins: policyTextMargins),
                new ElementTextViewModel(AccountStrings.YourPolicyNumberDetailItIsNot, margins: new ElementMargins(ElementMargin.Small, ElementMargin.Small, ElementMargin.Small, ElementMargin.Medium),alignment: Alignment.Centre ),
                new ElementConfirmableTextViewModel(AccountStrings.YourPolicyNumberDetailEmployeeId,margins: policyTextMargins),
            };
        }

        /// <summary>
        /// Only starts the progress popup; it is closed in HandlePolicyValidationCompleted once the
        /// operation reports a result.
        /// </summary>
        private Task ContinueAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationFindYourPolicyRegisterTag);
            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);

            return Task.CompletedTask;
        }

        private void HandlePolicyValidationCompleted(PolicyValidationStatus policyValidationStatus)
        {
            // The outcome is handled inside the dismissal callback, so navigation or the alert
            // follows removal of the progress popup.
            SimplePopupPresenter.DismissProgress(() =>
            {
                if (policyValidationStatus == PolicyValidationStatus.Success)
                {
                    NavigateToLogin();
                }
                else
                {
                    // Success has no entry in the map, and any failing status without an entry
                    // falls back to the generic message, e.g. AlreadyRegistered finds its own text
                    // while an unlisted status gets PolicyNumberValidationError.
                    if (!PolicyErrorMessageMap.TryGetValue(policyValidationStatus, out string message))
                    {
                        message = ErrorStrings.PolicyNumberValidationError;
                    }

                    SimplePopupPresenter.ShowAlert(new AlertViewModel()
                    {
                        Message = message,
                        NeutralAction = new System.Tuple<string, IAsyncCommand>(
                            CommonStrings.Ok,
                            null)
                    });
                }
            });
        }

        private Task NavigateToLogin()
        {
            // Login becomes the new root and receives the password from the earlier registration
            // step, encoded into the navigation dictionary.
            SimpleNavigator.NavigateToRoot<LoginViewModel>(new LoginNavigationData()
            {
                Password = _navigationData.Password
            }.EncodeIntoDictionary());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps failing validation statuses to alert text; ValidationError maps to the same message
        /// that is used as the fallback.
        /// </summary>
        private static readonly IDictionary<PolicyValidationStatus, string> PolicyErrorMessageMap = new Dictionary<PolicyValidationStatus, string>()
        {
            { PolicyValidationStatus.ValidationError, ErrorStrings.PolicyNumberValidationError},
            { PolicyValidationStatus.PolicySuppressed, ErrorStrings.PolicyNumberSupressedError},
            { PolicyValidationStatus.AlreadyRegistered, ErrorStrings.PolicyNumberAlreadyRegisteredError},
            { PolicyValidationStatus.NoNetworkConnection, ErrorStrings.NoNetworkConnectionError },
        };
    }
}
