/*
 * Runs the step where the user verifies the phone number entered on the start screen. Navigation
 * data, decoded once and cached, supplies the journey type, phone number and quiet-window value.
 * CreateElements passes the number and quiet window to the resolved operation, along with the
 * element updater, popup presenter and a set of commands and callbacks that the operation invokes
 * as the user acts. Most handlers report an analytics tag specific to the journey, and change,
 * abort, success, error and help also navigate. Outcome and help pages get their data from
 * injected factories keyed by journey type.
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
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using SolsaVia.Core.ViewModels.Settings;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaActivationVerifyViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Null until the first call to GetVerifyNavigationData decodes and stores it, after which
        /// every handler reads the same instance.
        /// </summary>
        private MfaActivationVerifyNavigationData _verifyNavigationData;

        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaActivationVerifyOperationModel>>
            _mfaActivationVerifyOperationResolver;

        private readonly IMfaResources _resources;
        private readonly IAnalyticsTracker _analyticsTracker;
        /// <summary>
        /// Shared by the success and error paths through CreateCompletePageNavigationData, so both
        /// build completion data the same way and differ only in completion type.
        /// </summary>
        private readonly IMfaActivationCompleteNavigationDataFactory _completeNavigationDataFactory;
        /// <summary>
        /// Builds the help page data from the journey type alone.
        /// </summary>
        private readonly IMfaHelpNavigationDataFactory _helpNavigationDataFactory;

        public override string Title => _resources.Title;

        public MfaActivationVerifyViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaActivationVerifyOperationModel>> mfaActivationVerifyOperationResolver,
            IMfaResources resources, IAnalyticsTracker analyticsTracker,
            IMfaActivationCompleteNavigationDataFactory completeNavigationDataFactory,
            IMfaHelpNavigationDataFactory helpNavigationDataFactory)
        {
            _mfaActivationVerifyOperationResolver = mfaActivationVerifyOperationResolver;
            _resources = resources;
            _analyticsTracker = analyticsTracker;
            _completeNavigationDataFactory = completeNavigationDataFactory;
            _helpNavigationDataFactory = helpNavigationDataFactory;
        }
        
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            // A journey type outside the three cases reports no page tag.
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportAppState(MfaTags.MfaLoginActivationVerifyPageTag);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportAppState(MfaTags.MfaSettingsActivationVerifyPageTag);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportAppState(MfaTags.MfaDpaUnlockActivationVerifyPageTag);
                    break;
            }
        }

        /// <summary>
        /// Mirrors the start screen's abort: Settings goes back to MfaSettingsViewModel, while
        /// Login and DpaUnlock reset to the hub root, each after reporting its close tag.
        /// </summary>
        public void Abort()
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationVerifyCloseAction);
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationVerifyCloseAction);
                    SimpleNavigator.NavigateBackToOrNew<MfaSettingsViewModel>();
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationVerifyCloseAction);
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
            }
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Read before building the model because the phone number and quiet window are placed
            // into the operation model when the elements are created.
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            
            // Command members wrap handlers in NonMvvmCrossAsyncCommand, while
            // RequestNewCodeCallbackAction and SubmitCallbackAction are assigned as plain method
            // groups. ElementUpdater is passed so the operation can change the elements it
            // created.
            MfaActivationVerifyOperationModel mfaActivationVerifyOperationModel = new MfaActivationVerifyOperationModel()
            {
                ElementUpdater = ElementUpdater,
                SimplePopupPresenter = SimplePopupPresenter,
                ChangeCommand = new NonMvvmCrossAsyncCommand(HandleChangeCommand),
                RequestNewCodeCallbackAction = HandleRequestNewCodeCallbackAction,
                SubmitSuccessCommand = new NonMvvmCrossAsyncCommand(HandleSubmitSuccessCommand),
                SubmitErrorCommand = new NonMvvmCrossAsyncCommand(HandleSubmitErrorCommand),
                LoginTokenExpiredCommand = new NonMvvmCrossAsyncCommand(HandleLoginTokenExpiredCommand),
                NeedHelpCommand = new NonMvvmCrossAsyncCommand<string>(HandleNeedHelpCommand),
                PhoneNumber = mfaActivationVerifyNavigationData.PhoneNumber,
                QuietWindowRemaining = mfaActivationVerifyNavigationData.QuietWindowRemaining,
                SubmitCallbackAction = SubmitAction
            };

            return _mfaActivationVerifyOperationResolver.Resolve("MfaActivationVerifyOperation").CreateElementSections(mfaActivationVerifyOperationModel);
        }

        /// <summary>
        /// Only reports the submit tag for the journey. trustDevice is not read and no navigation
        /// happens here; moving to the completion page is left to the success and error commands.
        /// </summary>
        private Task SubmitAction(bool trustDevice)
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationVerifySubmitAction);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationVerifySubmitAction);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationVerifySubmitAction);
                    break;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns to the start screen type that matches the journey: Settings targets the
        /// MfaActivationSettingsStartViewModel subtype, while Login and DpaUnlock target the base
        /// MfaActivationStartViewModel.
        /// </summary>
        private Task HandleChangeCommand()
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationVerifyChangeAction);
                    SimpleNavigator.NavigateBackToOrNew<MfaActivationStartViewModel>();
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationVerifyChangeAction);
                    SimpleNavigator.NavigateBackToOrNew<MfaActivationSettingsStartViewModel>();
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationVerifyChangeAction);
                    SimpleNavigator.NavigateBackToOrNew<MfaActivationStartViewModel>();
                    break;
            }

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Reports analytics only; the operation handles requesting the new code itself.
        /// </summary>
        private Task HandleRequestNewCodeCallbackAction()
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationVerifyRequestNewCodeAction);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationVerifyRequestNewCodeAction);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationVerifyRequestNewCodeAction);
                    break;
            }
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// For Login, the completion page becomes the navigation root, so there is nothing to go
        /// back to. Settings, DpaUnlock and any other value push it on top of this screen instead.
        /// </summary>
        private Task HandleSubmitSuccessCommand()
        {
            var navigationData = CreateCompletePageNavigationData(MfaActivationCompletionType.Success);

            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    SimpleNavigator.NavigateToRoot<MfaActivationCompleteViewModel>(navigationData);
                    break;
                default:
                    SimpleNavigator.NavigateTo<MfaActivationCompleteViewModel>(navigationData);
                    break;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same routing as the success handler and differs only in passing the Error
        /// completion type to the factory.
        /// </summary>
        private Task HandleSubmitErrorCommand()
        {
            var navigationData = CreateCompletePageNavigationData(MfaActivationCompletionType.Error);
            
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    SimpleNavigator.NavigateToRoot<MfaActivationCompleteViewModel>(navigationData);
                    break;
                default:
                    SimpleNavigator.NavigateTo<MfaActivationCompleteViewModel>(navigationData);
                    break;
            }

            return Task.CompletedTask;
        }

        private Task HandleLoginTokenExpiredCommand()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The journey's help tag is reported first, then the help page opens on top of this screen
        /// with data built for the same journey.
        /// </summary>
        private Task HandleNeedHelpCommand(string param)
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            switch (mfaActivationVerifyNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationVerifyHelpAction);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationVerifyHelpAction);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationVerifyHelpAction);
                    break;
            }

            var navigationData = _helpNavigationDataFactory.CreateHelpNavigationData(mfaActivationVerifyNavigationData.JourneyType);

            SimpleNavigator.NavigateTo<MfaHelpViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns the factory's completion data already encoded as a string dictionary, so both
        /// outcome handlers can pass it directly to NavigateTo or NavigateToRoot.
        /// </summary>
        private IDictionary<string, string> CreateCompletePageNavigationData(MfaActivationCompletionType completionType)
        {
            var mfaActivationVerifyNavigationData = GetVerifyNavigationData();
            var activationCompleteNavigationData = _completeNavigationDataFactory.CreateMfaActivationCompleteNavigationData(mfaActivationVerifyNavigationData.JourneyType, completionType);
            return activationCompleteNavigationData.EncodeIntoDictionary();
        }

        /// <summary>
        /// Lazy decode-and-cache, matching the start screen. The first caller, normally
        /// ViewIsInitializing, needs NavigationData to hold an encoded
        /// MfaActivationVerifyNavigationData.
        /// </summary>
        private MfaActivationVerifyNavigationData GetVerifyNavigationData() => _verifyNavigationData ?? (_verifyNavigationData = NavigationData.DecodeFromDictionary<MfaActivationVerifyNavigationData>());
    }
}
