/*
 * Runs the step where the user enters a phone number to begin MFA activation. The journey type
 * (Login, Settings or DpaUnlock) comes from navigation data that is decoded once and cached. Every
 * handler switches on that journey type to pick its analytics tag and, for abort, its destination.
 * CreateElements gives the resolved operation a popup presenter and a continue command. When
 * continue fires with a number and a quiet-window string, the handler passes both, along with the
 * journey type, to the verify screen. A journey type outside the three cases reports nothing and,
 * on abort, does not navigate.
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
    public class MfaActivationStartViewModel : BaseSolsaViaElementBasedViewModel
    {
        /// <summary>
        /// Null until the first call to GetStartNavigationData, which decodes and stores it so that
        /// later calls reuse the same instance.
        /// </summary>
        private MfaActivationStartNavigationData _startNavigationData;

        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaActivationStartOperationModel>>
            _mfaActivationStartOperationResolver;

        private readonly IMfaResources _resources;
        private readonly IAnalyticsTracker _analyticsTracker;

        public override string Title => _resources.Title;

        public MfaActivationStartViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaActivationStartOperationModel>> mfaActivationStartOperationResolver,
            IMfaResources resources, IAnalyticsTracker analyticsTracker)
        {
            _mfaActivationStartOperationResolver = mfaActivationStartOperationResolver;
            _resources = resources;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            
            var mfaActivationStartNavigationData = GetStartNavigationData();
            // Each journey maps to its own page tag; any other value falls through without
            // reporting state.
            switch (mfaActivationStartNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportAppState(MfaTags.MfaLoginActivationStartPageTag);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportAppState(MfaTags.MfaSettingsActivationStartPageTag);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportAppState(MfaTags.MfaDpaUnlockActivationStartPageTag);
                    break;
            }
        }

        /// <summary>
        /// The tag is reported before navigating. Settings returns to MfaSettingsViewModel through
        /// NavigateBackToOrNew, while Login and DpaUnlock reset to the hub root.
        /// </summary>
        public void Abort()
        {
            var mfaActivationStartNavigationData = GetStartNavigationData();
            switch (mfaActivationStartNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationStartCloseAction);
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationStartCloseAction);
                    SimpleNavigator.NavigateBackToOrNew<MfaSettingsViewModel>();
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationStartCloseAction);
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
            }
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // The continue command carries a tuple of phone number and quiet-window value, both as
            // strings, which HandleContinue converts.
            MfaActivationStartOperationModel mfaActivationStartOperationModel = new MfaActivationStartOperationModel()
            {
                SimplePopupPresenter = SimplePopupPresenter,
                ContinueCommand = new NonMvvmCrossAsyncCommand<(string, string)>(HandleContinue)
            };

            return _mfaActivationStartOperationResolver.Resolve("MfaActivationStartOperation").CreateElementSections(mfaActivationStartOperationModel);
        }
        
        /// <summary>
        /// The tuple element names here only label the two strings; their order must match what the
        /// operation passes, with the phone number first.
        /// </summary>
        private Task HandleContinue((string phonenumber, string quietWindowRemaining) data)
        {
            var mfaActivationStartNavigationData = GetStartNavigationData();
            switch (mfaActivationStartNavigationData.JourneyType)
            {
                case MfaJourneyType.Login:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaLoginActivationStartEnterNumberAction);
                    break;
                case MfaJourneyType.Settings:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaSettingsActivationStartEnterNumberAction);
                    break;
                case MfaJourneyType.DpaUnlock:
                    _analyticsTracker.ReportUserAction(MfaTags.MfaDpaUnlockActivationStartEnterNumberAction);
                    break;
            }

            // JourneyType is carried forward so the verify screen branches the same way. int.Parse
            // turns "120" into 120, but it throws FormatException on non-numeric text and
            // ArgumentNullException on null, so the operation must supply digits.
            MfaActivationVerifyNavigationData navigationData = new MfaActivationVerifyNavigationData()
            {
                JourneyType = mfaActivationStartNavigationData.JourneyType,
                PhoneNumber = data.phonenumber,
                QuietWindowRemaining = int.Parse(data.quietWindowRemaining)
            };

            // Pushes the verify screen on top of this one, so the verify screen's change action
            // can return here.
            SimpleNavigator.NavigateTo<MfaActivationVerifyViewModel>(navigationData.EncodeIntoDictionary());

            return Task.CompletedTask;
        }

        /// <summary>
        /// The ?? assignment decodes from NavigationData only while the cached field is null and
        /// stores a non-null result. NavigationData must therefore already be set before
        /// ViewIsInitializing first calls this.
        /// </summary>
        private MfaActivationStartNavigationData GetStartNavigationData() => _startNavigationData ?? (_startNavigationData = NavigationData.DecodeFromDictionary<MfaActivationStartNavigationData>());
    }
}
