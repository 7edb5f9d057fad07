/*
 * Presents a prompt screen offering MFA activation, built from element sections that a lazily
 * resolved operation creates from a model carrying two commands. On view initialization it reports
 * a page-state tag, and each user choice reports its own action tag before navigating. Enabling
 * starts the activation flow at MfaActivationStartViewModel with the journey marked as Login.
 * Skipping or closing both reset navigation to the AppNavigationHubViewModel root. The view model
 * keeps no state beyond its injected resolver and tracker.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;
using SolsaVia.Core.ViewModels.Resources.Authentication;
using Bellalin.Mobile.Application.Support.Extensions;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaActivationPromptViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Resolved only inside CreateElements, using the operation name string as the key.
        /// </summary>
        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaActivationPromptOperationModel>>
            _mfaActivationPromptOperationResolver;
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => MfaStringResources.Title;

        public MfaActivationPromptViewModel(ILazyResolver<IElementSectionViewModelOperation<MfaActivationPromptOperationModel>> mfaActivationPromptOperationResolver,
            IAnalyticsTracker analyticsTracker)
        {
            _mfaActivationPromptOperationResolver = mfaActivationPromptOperationResolver;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Runs after the base initialization, so the page tag is reported before any close,
            // enable or ignore action tag this screen can send.
            _analyticsTracker.ReportAppState(MfaTags.MfaLoginActivationPromptPageTag);
        }

        public void Close()
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationPromptCloseAction);
            // Resets navigation with the hub as root instead of stepping back, the same
            // destination HandleSkipCommand uses.
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
        }

        /// <summary>
        /// Both commands wrap private handlers that take a string parameter the operation supplies;
        /// neither handler reads it.
        /// </summary>
        protected override IList<ElementSectionViewModel> CreateElements()
        {
            MfaActivationPromptOperationModel mfaActivationPromptOperationModel = new MfaActivationPromptOperationModel()
            {
                EnableMfaCommand = new NonMvvmCrossAsyncCommand<string>(HandleEnableMfaCommand),
                SkipCommand = new NonMvvmCrossAsyncCommand<string>(HandleSkipCommand)
            };

            return _mfaActivationPromptOperationResolver.Resolve("MfaActivationPromptOperation").CreateElementSections(mfaActivationPromptOperationModel);
        }

        private Task HandleEnableMfaCommand(string param)
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationPromptEnableAction);

            // Login is the journey the start screen switches on to pick its Login analytics tags
            // and, on abort, to return to the hub root.
            MfaActivationStartNavigationData navigationData = new MfaActivationStartNavigationData()
            {
                JourneyType = MfaJourneyType.Login
            };

            // The data travels as an encoded string dictionary, which the start view model decodes
            // on first use.
            SimpleNavigator.NavigateTo<MfaActivationStartViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        private Task HandleSkipCommand(string param)
        {
            _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationPromptIgnoreAction);

            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();

            return Task.CompletedTask;
        }
    }
}
