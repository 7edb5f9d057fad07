/*
 * Drives the forgotten-username form. An operation resolved by name builds the sections, and this
 * view model supplies callbacks that show progress, record analytics and react to the result. On
 * success with a non-empty username, it moves to the reminder screen and passes that username in
 * navigation data. Otherwise it shows an alert, or for a Portcullis result it opens the Portcullis
 * detail screen.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Async;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Recovery;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Account.Recovery
{
    public class UsernameRecoveryDetailsViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Resolves the operation by registration name, with a new Resolve call each time sections
        /// are built.
        /// </summary>
        readonly ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> _resolver;
        readonly IAnalyticsTracker _analyticsTracker;

        public override string Title
        {
            get { return ViewTitleStrings.ForgottenDetailsTitle; }
        }

        public UsernameRecoveryDetailsViewModel(ILazyResolver<IElementSectionViewModelOperation<CredentialsRecoveryOperationModel>> resolver, IAnalyticsTracker analyticsTracker)
        {
            _resolver = resolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(AccountTags.RecoverUsernameDetailsPageTag);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Unlike the password details screen, which receives its operation through the
            // constructor, this screen asks the resolver for it by name.
            var operation = _resolver.Resolve("UsernameRecoveryDetailsOperation");
            operation.ContainingViewModel = this;

            // The data-acquired callback ignores its argument and only records the
            // recover-username tap. The username used for navigation comes from the result
            // callback instead.
            return operation.CreateElementSections(new CredentialsRecoveryOperationModel
            {
                ElementUpdater = ElementUpdater,
                OnUsernameRecoveryStarted = TaskUtils.CompletedTaskFromAction(() => SimplePopupPresenter.ShowProgress(CommonStrings.FirstLoadingMessage)),
                OnUsernameRecoveryDataAcquired = TaskUtils.CompletedTaskFromAction<UsernameRecoveryData>(data => 
                {
                    _analyticsTracker.ReportUserAction(AccountTags.RecoverUsernameDetailsRecoveryUsernameTapped);
                }),
                OnUsernameRecoveryResult = TaskUtils.CompletedTaskFromAction<Bellalin.Mobile.Models.Authentication.ForgottenUsernameResult>(HandleForgottenUsernameResult)
            });
        }

        /// <summary>
        /// The status handling is passed to DismissProgress as its callback, which pairs it with
        /// the progress popup from OnUsernameRecoveryStarted. A null result has a null status and
        /// reaches the default generic error.
        /// </summary>
        void HandleForgottenUsernameResult(Bellalin.Mobile.Models.Authentication.ForgottenUsernameResult result)
        {     
            SimplePopupPresenter.DismissProgress(() =>
            {
                switch (result?.Status)
                {
                    case Bellalin.Mobile.Models.Authentication.ForgottenUsernameStatus.Success:
                        // A Success status alone is not enough: a null or empty FoundUsername
                        // falls back to the generic error, so the reminder screen only receives a
                        // non-empty username. For example, Success with FoundUsername "" shows the
                        // generic alert.
                        if (result.FoundUsername.IsNotNullOrEmpty())
                        {
                            // NavigateToAndPop is used here, while the Portcullis branch uses
                            // NavigateTo.
                            SimpleNavigator.NavigateToAndPop<UsernameRecoveryReminderViewModel>(new UsernameRecoveryDetailsNavigationData
                            {
                                Username = result.FoundUsername
                            }.EncodeIntoDictionary());
                        }
                        else
                        {
                            ShowErrorPopup(ErrorStrings.GenericError);
                        }
                        break;
                    // Failure and NotFound share one case and show the same not-found message.
                    case Bellalin.Mobile.Models.Authentication.ForgottenUsernameStatus.Failure:
                    case Bellalin.Mobile.Models.Authentication.ForgottenUsernameStatus.NotFound:
                        ShowErrorPopup(ErrorStrings.UsernameRecoveryNotFoundError);
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenUsernameStatus.DeviceAccessBlocked:
                        ShowErrorPopup(ErrorStrings.NoNetworkConnectionError);
                        break;
                    case Bellalin.Mobile.Models.Authentication.ForgottenUsernameStatus.PortcullisDetected:
                        // Records an analytics state before opening the Portcullis detail screen,
                        // as the password details screen does.
                        _analyticsTracker.ReportAppState(AccountTags.RecoverUsernamePortcullisDetected);
                        SimpleNavigator.NavigateTo<PortcullisDetectedDetailViewModel>();
                        break;
                    default:
                        ShowErrorPopup(ErrorStrings.GenericError);
                        break;
                }
            });
        }

        /// <summary>
        /// Same one-button alert shape as the other recovery screens, with a null command on the OK
        /// action.
        /// </summary>
        void ShowErrorPopup(string error)
        {
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Message = error,
                NeutralAction = new System.Tuple<string, IAsyncCommand>(CommonStrings.Ok, null)
            });
        }
    }

    /// <summary>
    /// Payload encoded for the reminder screen, holding only the username found by recovery.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class UsernameRecoveryDetailsNavigationData
    {
        public string Username { get; set; }
    }
}
