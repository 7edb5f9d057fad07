/*
 * Runs the first-launch onboarding carousel of three pages and reports analytics as the user moves
 * through them. The constructor builds the pages. The first page depends on whether biometric
 * hardware is present, and the other two are fixed. Setting CarouselIndex reports the new page and
 * refreshes every bound property, so the skip button and the onward button text follow the index.
 * Skip, or Onward on the last page, marks both the app onboarding and the security-feature
 * onboarding as done. It then navigates to login if a stored user has a username, and to the
 * welcome screen otherwise.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Onboarding;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources.Carousel;
using SolsaVia.Core.Behaviors.SecurityFeature;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Onboarding
{
    public class AppOnboardingCarouselViewModel : BaseViewModel
    {
        private const string ViewDetailsImageName = "onboarding_view_details";
        private const string StartClaimImageName = "onboarding_start_claim";
        private const string BiometricsIconImageName = "onboarding_fingerprint";
        private const string GetQuoteImageName = "onboarding_get_quote";

        /// <summary>
        /// Zero-based page index; the constructor does not report it, so SetUp sends the first page
        /// view.
        /// </summary>
        private int _carouselIndex;

        private readonly IOnboardingBehavior _onboardingBehavior;
        private readonly ISecurityFeatureOnboardingBehavior _securityFeatureOnboardingBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IUserService _userService;
        private readonly ICarouselResources _carouselResources;

        public IList<CarouselItem> CarouselItems { get; private set; }

        public int CarouselIndex
        {
            get => _carouselIndex;
            set
            {
                // Tracking and the full property refresh happen only when the value actually
                // changes, so setting the same index twice reports once.
                if (SetProperty(ref _carouselIndex, value))
                {
                    TrackChangePageIndex(value);

                    // Refreshes all properties, not just CarouselIndex, because SkipButtonVisible
                    // and OnwardButtonText are derived from the index.
                    RaiseAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Each read of these properties creates a new command object that wraps the action.
        /// </summary>
        public IAsyncCommand SkipCommand => new NonMvvmCrossAsyncCommand(SkipAction);
        public IAsyncCommand OnwardCommand => new NonMvvmCrossAsyncCommand(DoOnward);


        public bool DisplayToolbar => true;
        public bool SkipButtonVisible => !IsFinalIndex;
        public string ToolbarImageName => "brand_logo";
        public string SkipButtonText => _carouselResources.SkipButtonText;
        /// <summary>
        /// On the last page the button reads as the login text, because DoOnward then leaves the
        /// carousel instead of advancing.
        /// </summary>
        public string OnwardButtonText => IsFinalIndex ? FinalOnwardButtonText : _carouselResources.OnwardButtonText;
        protected string FinalOnwardButtonText => OnboardingStrings.LogIn;

        /// <summary>
        /// With three pages, this is true only at index 2.
        /// </summary>
        private bool IsFinalIndex => CarouselIndex == CarouselItems.Count - 1;

        public AppOnboardingCarouselViewModel(IOnboardingBehavior onboardingBehavior, ISecurityFeatureOnboardingBehavior securityFeatureOnboardingBehavior, IAnalyticsTracker analyticsTracker, IUserService userService, ICarouselResources carouselResources)
        {
            _onboardingBehavior = onboardingBehavior;
            _securityFeatureOnboardingBehavior = securityFeatureOnboardingBehavior;
            _analyticsTracker = analyticsTracker;
            _userService = userService;
            _carouselResources = carouselResources;
            LoadCarouselItems();
        }

        /// <summary>
        /// Reports the current page, index 0 unless it was set earlier, as a page view; call it
        /// once the view is shown.
        /// </summary>
        public void SetUp() => TrackChangePageIndex(CarouselIndex);

        /// <summary>
        /// Both onboarding flags are awaited in order before the user record is read, so they are
        /// saved whichever screen follows.
        /// </summary>
        protected async Task StartOnwardJourney()
        {
            await _onboardingBehavior.CompletedOnboarding();
            await _securityFeatureOnboardingBehavior.CompleteSecurityFeatureOnboarding();

            var user = await _userService.GetUser();

            // A null user, or one whose username is null or whitespace, goes to the welcome screen
            // instead of login.
            if (user != null && user.Username.IsNotNullOrWhitespace())
            {
                SimpleNavigator.NavigateToRoot<LoginViewModel>(null);
            }
            else
            {
                SimpleNavigator.NavigateToRoot<WelcomeViewModel>(null);
            }
        }

        protected void TrackChangePageIndex(int newPageIndex) => ReportAppState(OnboardingTags.OnboardingPageTagFormat, newPageIndex);

        private void LoadCarouselItems()
        {
            CarouselItems = new List<CarouselItem>();

            // Only the first page varies: a biometric login page on devices that have the
            // hardware, a get-quote page otherwise. The list always ends up with three items.
            if (_onboardingBehavior.IsBiometricHardwarePresent)
            {
                CarouselItems.Add(new CarouselItem(new ImageData(ImageSource.BuiltIn, BiometricsIconImageName), OnboardingStrings.BiometricsLoginTitle, OnboardingStrings.BiometricsLoginDescription));
            }
            else
            {
                CarouselItems.Add(new CarouselItem(new ImageData(ImageSource.BuiltIn, GetQuoteImageName), OnboardingStrings.GetQuoteTitle, OnboardingStrings.GetQuoteDescription));
            }

            CarouselItems.Add(new CarouselItem(new ImageData(ImageSource.BuiltIn, ViewDetailsImageName), OnboardingStrings.ViewDetailsTitle, OnboardingStrings.ViewDetailsDescription));
            CarouselItems.Add(new CarouselItem(new ImageData(ImageSource.BuiltIn, StartClaimImageName), OnboardingStrings.StartClaimTitle, OnboardingStrings.StartClaimDescription));
        }

        private void ReportAppState(string tagFormat, int pageIndex)
        {
            // Tags are one-based: page index 0 is formatted as 1, so the third page reports 3.
            var areaPageTag = string.Format(tagFormat, pageIndex + 1);
            _analyticsTracker.ReportAppState(areaPageTag);
        }

        private void ReportUserAction(string tagFormat, int pageIndex)
        {
            var areaPageTag = string.Format(tagFormat, pageIndex + 1);
            _analyticsTracker.ReportUserAction(areaPageTag);
        }

        /// <summary>
        /// Reports the skip against the page the user left from, then leaves the carousel at once,
        /// whatever the index.
        /// </summary>
        private Task SkipAction()
        {
            ReportUserAction(OnboardingTags.OnboardingSkipActionTagFormat, CarouselIndex);
            return StartOnwardJourney();
        }

        private async Task DoOnward()
        {
            // The action is tagged with the current page before the index changes, so pressing
            // Onward on page 1 reports page 1 and then shows page 2.
            ReportUserAction(OnboardingTags.OnboardingNextActionTagFormat, CarouselIndex);

            if (IsFinalIndex)
            {
                await StartOnwardJourney();
            }
            else
            {
                ++CarouselIndex;
            }
        }
    }
}
