/*
 * Drives the second registration screen, which collects personal details after the email step.
 * CreateElements reads the CreateAccountNavigationData passed from RegistrationSetUpViewModel and
 * builds a RegistrationOperationModel from it. That model is kept in a field so later callbacks
 * can change its ValidateGuestUser flag. Continue shows a progress popup. When guest user
 * validation completes, the popup is dismissed, and then either the entered details are added to
 * the navigation data and the app moves to RegistrationFindYourPolicyViewModel, or the failure is
 * shown through HandleError.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Core.ViewModels.Account
{
    public class RegistrationTellUsAboutYourselfViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Alert text for failures that HandleError does not treat specially. InvalidPostcode and
        /// PortcullisDetected never reach this map, and other statuses absent from it show
        /// ErrorStrings.GenericError.
        /// </summary>
        private static readonly IDictionary<RegistrationStatus, string> ErrorMap = new Dictionary<RegistrationStatus, string>
        {
            { RegistrationStatus.DetailsInvalid, ErrorStrings.InvalidDetailsError },
            { RegistrationStatus.CommsFailure, ErrorStrings.NoNetworkConnectionError }
        };

        /// <summary>
        /// Filled in CreateElements, then given the personal details on success before being
        /// encoded again for the next page.
        /// </summary>
        private CreateAccountNavigationData _navigationData;
        /// <summary>
        /// Assigned inside the CreateElementSections argument, so it is set before the operation
        /// first sees the model and is available to the completion callbacks.
        /// </summary>
        private RegistrationOperationModel _registrationOperationModel;

        private readonly IRegistrationTellUsAboutYourselfOperation _operation;
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => ViewTitleStrings.RegistrationTitle;

        public RegistrationTellUsAboutYourselfViewModel(IRegistrationTellUsAboutYourselfOperation operation, IAnalyticsTracker analyticsTracker)
        {
            _operation = operation;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(AccountTags.RegistrationTellUsAboutYourselfPageTag);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Expects a CreateAccountNavigationData in the navigation context; its email, password
            // and ValidateGuestUser value seed the model below.
            _navigationData = GetNavigationContext<CreateAccountNavigationData>();
            _operation.ContainingViewModel = this;

            return _operation.CreateElementSections(_registrationOperationModel = new RegistrationOperationModel
            {
                ElementUpdater = ElementUpdater,
                NeedHelpAction = new NonMvvmCrossAsyncCommand<string>(RegistrationNeedHelpAction),
                ContinueCallbackAction = ContinueAction,
                Email = _navigationData.EmailAddress,
                Password = _navigationData.Password,
                ValidateGuestUser = _navigationData.ValidateGuestUser,
                OnCreateGuestUserCompleted = TaskUtils.CompletedTaskFromAction<RegistrationStatus>(status =>
                {
                    // A successful guest user creation only sets ValidateGuestUser; it neither
                    // dismisses the progress popup nor navigates.
                    if (status == RegistrationStatus.Successful)
                    {
                        _registrationOperationModel.ValidateGuestUser = true;
                    }
                }),
                
                OnValidateGuestUserCompleted = TaskUtils.CompletedTaskFromAction<RegistrationStatus>(status => HandleValidateGuestUserCompleted(status))
            });
        }

        private Task RegistrationNeedHelpAction(string a)
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationTellUsAboutYourselfNeedHelpTapped);

            SimpleNavigator.NavigateToModal<AppAccountHelpViewModel>(null, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Records the tap and shows the progress popup that HandleValidateGuestUserCompleted later
        /// dismisses.
        /// </summary>
        private Task ContinueAction()
        {
            _analyticsTracker.ReportUserAction(AccountTags.RegistrationTellUsAboutYourselfContinueTapped);

            SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Work runs only after the progress popup is dismissed. ValidateGuestUser is set to true
        /// whatever the status, so it stays true after a failure as well.
        /// </summary>
        private void HandleValidateGuestUserCompleted(RegistrationStatus status)
        {
            SimplePopupPresenter.DismissProgress(() =>
            {
                _registrationOperationModel.ValidateGuestUser = true;

                if (status == RegistrationStatus.Successful)
                {
                    // The operation's current field values are copied onto the data received from
                    // the first step. The next page therefore gets the email, password and opt-in
                    // together with name, date of birth and postcode.
                    _navigationData.FirstName = _operation.FirstName;
                    _navigationData.LastName = _operation.LastName;
                    _navigationData.DateOfBirth = _operation.DateOfBirth;
                    _navigationData.Postcode = _operation.Postcode;

                    _analyticsTracker.ReportUserAction(AccountTags.RegistrationTellUsAboutYourselfCreateGuestUserCompletedPageTag);
                    SimpleNavigator.NavigateToRoot<RegistrationFindYourPolicyViewModel>(_navigationData.EncodeIntoDictionary());
                }
                else
                {
                    HandleError(status);
                }
            });
        }

        private void HandleError(RegistrationStatus status)
        {
            // InvalidPostcode shows ErrorStrings.PostcodeError through the operation's postcode
            // field instead of an alert. Other statuses go to an alert with a single OK button;
            // for example, DetailsInvalid shows ErrorStrings.InvalidDetailsError.
            if (status == RegistrationStatus.InvalidPostcode)
            {
                _operation.PostcodeErrorText = ErrorStrings.PostcodeError;
            }
            else if (status == RegistrationStatus.PortcullisDetected)
            {
                _analyticsTracker.ReportAppState(AccountTags.RegistrationPortcullisDetectedTag);
                SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
            }
            else
            {
                var message = ErrorMap.TryGetValue(status, out var errorString) ? errorString : ErrorStrings.GenericError;
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Message = message,
                    NeutralAction = Tuple.Create(CommonStrings.Ok, (IAsyncCommand)null)
                });
            }
        }
    }
}
