/*
 * Chooses the first screen after the animated splash. Unless the app was started from a deep link,
 * it loads the stored user, onboarding status and security feature onboarding status. It then
 * replaces the navigation root with onboarding, security feature onboarding, login or welcome.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Onboarding;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.Models;
using SolsaVia.Core.Behaviors.SecurityFeature;
using SolsaVia.Core.ViewModels.Onboarding;

namespace SolsaVia.Core.ViewModels
{
    public class AnimatedSplashscreenViewModel : BaseSolsaViaViewModel
    {
        private const string AnimationFileName = "AnimatedLogo.json";

        /// <summary>
        /// Each read of this property creates a new ElementAnimationViewModel for the logo file.
        /// </summary>
        public ElementAnimationViewModel ElementAnimationViewModel =>
            new ElementAnimationViewModel(AnimationFileName, false);

        private readonly IBasicRepository<AppUser> _userRepository;
        private readonly IOnboardingBehavior _onboardingBehavior;
        private readonly ISecurityFeatureOnboardingBehavior _securityFeatureOnboardingBehavior;
        private readonly IBasicRepository<AppStartUpData> _appStartRepository;

        public AnimatedSplashscreenViewModel(IAnalyticsTracker analyticsTracker,
            IBasicRepository<AppUser> userRepository,
            IOnboardingBehavior onboardingBehaviour,
            ISecurityFeatureOnboardingBehavior securityFeatureOnboardingBehavior,
            IBasicRepository<AppStartUpData> appStartRepository) : base(analyticsTracker)
        {
            _onboardingBehavior = onboardingBehaviour;
            _userRepository = userRepository;
            _securityFeatureOnboardingBehavior = securityFeatureOnboardingBehavior;
            _appStartRepository = appStartRepository;
        }


        public async Task NavigateToNextViewModel()
        {
            var appStartUpData = await _appStartRepository.Get<AppStartUpData>();
            // A deep-link start skips all navigation here. Missing start-up data counts as a
            // normal start.
            if (appStartUpData?.AppStartUpReason != AppStartUpReason.DeepLink)
            {
                AppUser user = null;
                bool onboarded = false, securityFeatureOnboarded = false;
                // The three lookups run in sequence on a thread-pool task. Their results land in
                // captured locals, which are read only after the task has been awaited.
                await Task.Run(async () =>
                {
                    user = await _userRepository.Get<AppUser>();
                    onboarded = await _onboardingBehavior.HasUserCompletedOnboarding();
                    securityFeatureOnboarded = await _securityFeatureOnboardingBehavior
                        .HasCompletedSecurityFeatureOnboarding();
                });

                // A returning user is a stored user whose username is not null or whitespace.
                var returningAppUser = user != null && user.Username.IsNotNullOrWhitespace();
                // Unfinished onboarding wins regardless of any stored user. Otherwise returning
                // users go to security onboarding if it is unfinished, or else to login, and
                // everyone else goes to welcome.
                if (!onboarded)
                {
                    SimpleNavigator.NavigateToRoot<AppOnboardingCarouselViewModel>();
                }
                else if (returningAppUser && !securityFeatureOnboarded)
                {
                    SimpleNavigator.NavigateToRoot<SecurityFeatureOnboardingViewModel>();
                }
                else if (returningAppUser)
                {
                    SimpleNavigator.NavigateToRoot<Account.LoginViewModel>();
                }
                else
                {
                    SimpleNavigator.NavigateToRoot<Account.WelcomeViewModel>();
                }
            }
        }
    }
}
