/*
 * Shows the screen at the end of an MFA journey. It decodes the completion data from the
 * navigation dictionary once, caches it, and uses it to set the page title, report the page tag
 * and build the element sections through a lazily resolved operation. Both the close action and
 * the primary button lead to the same onward navigation, which depends on the journey type. They
 * differ only in the analytics tag they report.
 */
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
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaActivationCompleteViewModel : BaseSolsaViaElementBasedViewModel
    {
        private string _pageTitle = string.Empty;
        /// <summary>
        /// The title stays empty until ViewIsInitializing sets it from the journey type.
        /// </summary>
        public override string Title { get { return _pageTitle; } }
        private MfaActivationCompleteNavigationData _completeNavigationData;
        private readonly ILazyResolver<IElementSectionViewModelOperation<MfaActivationCompleteOperationModel>> _mfaActivationCompleteOperationResolver;
        private readonly IMfaResources _mfaResources;
        private readonly IAnalyticsTracker _analyticsTracker;

        public MfaActivationCompleteViewModel(
            ILazyResolver<IElementSectionViewModelOperation<MfaActivationCompleteOperationModel>> mfaActivationCompleteOperationResolver,
            IMfaResources mfaResources,
            IAnalyticsTracker analyticsTracker)
        {
            _mfaActivationCompleteOperationResolver = mfaActivationCompleteOperationResolver;
            _mfaResources = mfaResources;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            MfaActivationCompleteNavigationData navigationData = GetCompleteNavigationData();
            // Deactivation gets its own title, and every other journey shares the general MFA
            // title.
            _pageTitle = navigationData.JourneyType == MfaJourneyType.SETTINGS_DEACTIVATION ? _mfaResources.MfaDeactivationTitle : _mfaResources.Title;
            _analyticsTracker.ReportAppState(navigationData.PageTag);
        }

        /// <summary>
        /// Reports the close tag and then navigates exactly as the primary button does.
        /// </summary>
        public Task Close()
        {
            MfaActivationCompleteNavigationData navigationData = GetCompleteNavigationData();
            _analyticsTracker.ReportUserAction(navigationData.CloseButtonTag);
            DoOnwardNavigation();
            return Task.CompletedTask;
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            MfaActivationCompleteNavigationData navigationData = GetCompleteNavigationData();
            MfaActivationCompleteOperationModel operationModel = new MfaActivationCompleteOperationModel
            {
                HandleOnwardNavigationCommand = new NonMvvmCrossAsyncCommand<string>(HandleOnwardNavigation),
                HeadingText = navigationData.HeadingText,
                BodyText = navigationData.BodyText,
                PrimaryButtonText = navigationData.PrimaryButtonText,
                ImageName = navigationData.ImageName
            };

            // Looks up the operation under a named key and hands it the display data; the sections
            // it returns become the screen's elements.
            return _mfaActivationCompleteOperationResolver.Resolve("MfaActivationCompleteOperation").CreateElementSections(operationModel);
        }

        /// <summary>
        /// The ??-assignment caches the decoded data, so the dictionary is decoded only once per
        /// instance no matter which method asks first.
        /// </summary>
        private MfaActivationCompleteNavigationData GetCompleteNavigationData() => _completeNavigationData ?? (_completeNavigationData = NavigationData.DecodeFromDictionary<MfaActivationCompleteNavigationData>());

        private Task HandleOnwardNavigation(string param)
        {
            MfaActivationCompleteNavigationData navigationData = GetCompleteNavigationData();
            _analyticsTracker.ReportUserAction(navigationData.PrimaryButtonTag);
            DoOnwardNavigation();

            return Task.CompletedTask;
        }

        private void DoOnwardNavigation()
        {
            MfaActivationCompleteNavigationData navigationData = GetCompleteNavigationData();

            // Settings journeys return to the existing MFA settings screen or open a new one.
            // Login, DPA unlock and any other journey reset the stack to the navigation hub root.
            switch (navigationData.JourneyType)
            {
                case MfaJourneyType.SETTINGS_ACTIVATION:
                case MfaJourneyType.SETTINGS_DEACTIVATION:
                    SimpleNavigator.NavigateBackToOrNew<MfaSettingsViewModel>();
                    break;
                default:
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
            }
        }
    }
}
