/*
 * Runs the screen that offers biometric sign-in setup. The element sections come from an operation
 * resolved lazily by the name SetupBiometricsOperation when CreateElements runs, and that
 * operation receives the accept and decline actions. Either action first enables or disables
 * biometrics through IOAuthAccountBehavior, then reports analytics, then asks the start-up
 * behavior where to go next. The new root is either PushOnboardingViewModel or
 * AppNavigationHubViewModel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.Behaviors.Authentication;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Behaviors.StartUp;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.Behaviors.StartUp;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;

namespace SolsaVia.Core.ViewModels.Account
{
    public class SetupBiometricsViewModel : BaseSolsaViaElementBasedViewModel
    {
        private readonly IBiometricsResources _biometricsResources;
        private readonly ILazyResolver<IElementSectionViewModelOperation<SetupBiometricsOperationModel>> _resolver;
        private readonly IOAuthAccountBehavior _oAuthAccountBehavior;
        private readonly IAppStartUpBehavior _startUpBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;

        /// <summary>
        /// Title and ImageName both come straight from IBiometricsResources.
        /// </summary>
        public override string Title => _biometricsResources.HeaderText;
        public string ImageName => _biometricsResources.ImageName;

        public SetupBiometricsViewModel(IBiometricsResources biometricsResources,
            ILazyResolver<IElementSectionViewModelOperation<SetupBiometricsOperationModel>> resolver,
            IOAuthAccountBehavior oAuthAccountBehavior,
            IAppStartUpBehavior startUpBehavior,
            IAnalyticsTracker analyticsTracker)
        {
            _biometricsResources = biometricsResources;
            _resolver = resolver;
            _oAuthAccountBehavior = oAuthAccountBehavior;
            _startUpBehavior = startUpBehavior;
            _analyticsTracker = analyticsTracker;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(AccountTags.SetupBiometricsPageTag);
        }

        protected override IList<ElementSectionViewModel> CreateElements()
        {
            // Resolve is called each time CreateElements runs, keyed by this name rather than by
            // an injected instance.
            var operation = _resolver.Resolve("SetupBiometricsOperation");
            return operation.CreateElementSections(new SetupBiometricsOperationModel
            {
                AcceptBiometrics = AcceptBiometricsAction,
                DeclineBiometrics = DeclineBiometricsAction
            });
        }

        /// <summary>
        /// Enabling is awaited before analytics and navigation, so if it throws, neither of them
        /// happens.
        /// </summary>
        private async Task AcceptBiometricsAction()
        {
            var navData = GetNavigationContext<BiometricsNavigationData>(); // Get refresh token from navigation
            // When the navigation data carries no refresh token, the literal "Token missing" is
            // passed instead of null.
            await _oAuthAccountBehavior.EnableBiometrics(navData.RefreshToken ?? "Token missing");
            _analyticsTracker.ReportUserAction(AccountTags.SetupBiometricsAcceptSetupTag);
            await PerformOnwardNavigation();
        }

        private async Task DeclineBiometricsAction()
        {
            // Passes true to DisableBiometrics, then follows the same analytics-then-navigation
            // order as the accept path.
            await _oAuthAccountBehavior.DisableBiometrics(true);
            _analyticsTracker.ReportUserAction(AccountTags.SetupBiometricsDeclineSetupTag);
            await PerformOnwardNavigation();
        }

        /// <summary>
        /// Only the PushOnboarding requirement leads to PushOnboardingViewModel; every other
        /// requirement value lands on AppNavigationHubViewModel. Both are opened with
        /// NavigateToRoot.
        /// </summary>
        private async Task PerformOnwardNavigation()
        {
            var startUpRequirement = await _startUpBehavior.GetStartUpRequirement();
            if (startUpRequirement.Requirement == StartUpRequirement.PushOnboarding)
            {
                SimpleNavigator.NavigateToRoot<PushOnboardingViewModel>();
            }
            else
            {
                SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            }
        }
    }
}
