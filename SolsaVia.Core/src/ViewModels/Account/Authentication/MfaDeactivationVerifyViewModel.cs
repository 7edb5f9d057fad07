/*
 * Drives the second step of turning off multi-factor authentication, where the user checks a code
 * sent to the phone number that the previous step passed in. ViewIsInitializing must run before
 * CreateElements, because it reads the navigation data that CreateElements copies into the
 * operation model. The resolved operation builds the page sections and receives this view model's
 * handlers as commands and callbacks. Success and error both open the completion page with the
 * Deactivation journey and differ only in the completion type. Help opens the shared help page,
 * and Close returns to the settings page; both are reported to analytics first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.Resources.Authentication;
using SolsaVia.Core.ViewModels.Settings;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaDeactivationVerifyViewModel : BaseSolsaViaElementBasedViewModel
    {
        public override string Title => MfaStringResources.MfaDeactivationTitle;

        /// <summary>
        /// Assigned in ViewIsInitializing and read by CreateElements, so it is null until the view
        /// has initialized.
        /// </summary>
        private MfaDeactivationVerifyNavigationData _navData;
        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaDeactivationVerifyOperationModel>> _mfaDeactivationVerifyOperationResolver;
        private readonly IMfaActivationCompleteNavigationDataFactory _completeNavigationDataFactory;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IMfaHelpNavigationDataFactory _helpNavigationDataFactory;

        public MfaDeactivationVerifyViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaDeactivationVerifyOperationModel>> mfaDeactivationVerifyOperationResolver,
            IMfaActivationCompleteNavigationDataFactory completeNavigationDataFactory,
            IAnalyticsTracker analyticsTracker,
            IMfaHelpNavigationDataFactory helpNavigationDataFactory ) : base()
        {
            _mfaDeactivationVerifyOperationResolver = mfaDeactivationVerifyOperationResolver;
            _completeNavigationDataFactory = completeNavigationDataFactory;
            _analyticsTracker = analyticsTracker;
            _helpNavigationDataFactory = helpNavigationDataFactory;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Must come after base initialization and before any element creation, since
            // CreateElements dereferences _navData without a null check.
            _navData = GetNavigationContext<MfaDeactivationVerifyNavigationData>();

            _analyticsTracker.ReportAppState(MfaTags.MfaDeactivationVerifyPageTag);
        }

        public void Abort()
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaDeactivationVerifyCloseAction);

            // Abort does not pop a single page; it targets the MFA settings page directly.
            SimpleNavigator.NavigateBackToOrNew<MfaSettingsViewModel>();
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Each run builds a fresh model, so every handler passed here is a new command
            // instance bound to this view model.
            MfaDeactivationVerifyOperationModel mfaVerifyOperationModel = new MfaDeactivationVerifyOperationModel
            {
                ElementUpdater = ElementUpdater,
                SimplePopupPresenter = SimplePopupPresenter,
                SubmitSuccessCommand = new NonMvvmCrossAsyncCommand(HandleSubmitSuccessCommand),
                SubmitErrorCommand = new NonMvvmCrossAsyncCommand(HandleSubmitErrorCommand),
                NeedHelpCommand = new NonMvvmCrossAsyncCommand<string>(HandleNeedHelpCommand),
                PhoneNumber = _navData.PhoneNumber,
                QuietWindowRemaining = _navData.QuietWindowRemaining,
                SubmitCallbackAction = SubmitCallbackAction,
                RequestNewCodeCallbackAction = RequestNewCodeCallbackAction
            };

            // The operation is resolved by the key "MfaDeactivationVerifyOperation" at this point,
            // not in the constructor, and it alone decides how the sections use the model.
            return _mfaDeactivationVerifyOperationResolver.Resolve("MfaDeactivationVerifyOperation").CreateElementSections(mfaVerifyOperationModel);
        }

        /// <summary>
        /// Success and error share CreateCompletePageNavigationData, so both land on the same
        /// completion page type.
        /// </summary>
        private Task HandleSubmitSuccessCommand()
        {
            IDictionary<string, string> navigationData = CreateCompletePageNavigationData(MfaActivationCompletionType.Success);
            SimpleNavigator.NavigateTo<MfaActivationCompleteViewModel>(navigationData);
            return Task.CompletedTask;
        }

        private Task HandleSubmitErrorCommand()
        {
            IDictionary<string, string> navigationData = CreateCompletePageNavigationData(MfaActivationCompletionType.Error);
            SimpleNavigator.NavigateTo<MfaActivationCompleteViewModel>(navigationData);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The help page content is built from the Deactivation journey by the factory, which
        /// selects the login-style help text, the help phone number and the deactivation analytics
        /// tags.
        /// </summary>
        private Task HandleNeedHelpCommand(string param)
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaDeactivationHelpAction);

            MfaHelpNavigationData helpNavigationData = _helpNavigationDataFactory.CreateHelpNavigationData(MfaJourneyType.Deactivation);
            IDictionary<string, string> navigationData = helpNavigationData.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<MfaHelpViewModel>(navigationData);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only records the submit tap in analytics and finishes at once; nothing here navigates.
        /// </summary>
        private Task SubmitCallbackAction(bool trustDevice)
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaDeactivationVerifySubmitAction);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only records the request-new-code tap; it returns a completed task, so the operation is
        /// not held up.
        /// </summary>
        private Task RequestNewCodeCallbackAction()
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaDeactivationVerifyRequestNewCodeTappedAction);

            return Task.CompletedTask;
        }

        /// <summary>
        /// The factory always receives the Deactivation journey, and the result is flattened into a
        /// string dictionary because that is the form NavigateTo accepts.
        /// </summary>
        private IDictionary<string, string> CreateCompletePageNavigationData(MfaActivationCompletionType completionType)
        {
            MfaActivationCompleteNavigationData completeNavigationData = _completeNavigationDataFactory.CreateMfaActivationCompleteNavigationData(MfaJourneyType.Deactivation, completionType);
            return completeNavigationData.EncodeIntoDictionary();
        }
    }
}
