/*
 * Shows a fixed three-page carousel that introduces security features, and reports analytics for
 * each page view and each move. Each page has a matching analytics tag in _pageTags at the same
 * index. Every change to CarouselIndex first reports a next or previous action against the page
 * being left. If the value differs, it then reports the new page view and refreshes all bound
 * properties. Onward on the last page reports a final next action, marks the security-feature
 * onboarding as complete, and navigates to the login screen as the new root.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Presentation.Carousel;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using SolsaVia.Core.Behaviors.SecurityFeature;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Account;
using SolsaVia.Core.StringResources.Analytics;
using CommonStrings = SolsaVia.Core.StringResources.CommonStrings;

namespace SolsaVia.Core.ViewModels.Onboarding
{
    public class SecurityFeatureOnboardingViewModel : BaseViewModel
    {
        private const string SecurityImageName = "feature_carousel_security";
        private const string AccountRecoveryImageName = "feature_carousel_account_recovery";
        private const string DeviceManagementImageName = "feature_carousel_device_management";

        private int _carouselIndex;
        /// <summary>
        /// Analytics labels in the same order as CarouselItems; the index is used in both lists, so
        /// the two must keep the same length and order.
        /// </summary>
        private IList<string> _pageTags;

        private readonly ISecurityFeatureOnboardingBehavior _onboardingBehavior;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IAnalyticsTracker _analyticsTracker;

        public IList<CarouselItem> CarouselItems { get; private set; }

        public int CarouselIndex
        {
            get => _carouselIndex;
            set
            {
                // Runs before the new value is stored, so CarouselIndex and _pageTags still refer
                // to the page being left.
                ReportUserAction(value);

                // Page view reporting and the property refresh happen only when the stored value
                // changes.
                if (SetProperty(ref _carouselIndex, value))
                {
                    ReportChangePageIndex();

                    RaiseAllPropertiesChanged();
                }
            }
        }

        public IAsyncCommand BackwardCommand => new NonMvvmCrossAsyncCommand(DoBackward);
        public IAsyncCommand OnwardCommand => new NonMvvmCrossAsyncCommand(DoOnward);

        /// <summary>
        /// The back button text is empty on the first page, and DoBackward does nothing there.
        /// </summary>
        public string BackwardButtonText => IsFirstIndex ? string.Empty : CommonStrings.Previous;
        public string OnwardButtonText => IsFinalIndex ? OnboardingStrings.LogIn : CommonStrings.Next;
        public bool IsFirstIndex => CarouselIndex == 0;
        public bool IsFinalIndex => CarouselIndex == CarouselItems.Count - 1;
        public bool DisplayToolbar => false;
        public string ToolbarImageName => null;

        public SecurityFeatureOnboardingViewModel(ISecurityFeatureOnboardingBehavior onboardingBehavior, IDeviceInfo deviceInfo, IAnalyticsTracker analyticsTracker)
        {
            _onboardingBehavior = onboardingBehavior;
            _deviceInfo = deviceInfo;
            _analyticsTracker = analyticsTracker;
            LoadCarouselItems();
        }

        private void LoadCarouselItems()
        {
            // Tags and items are built together so that each index maps to the same page in both
            // lists.
            _pageTags = new List<string>()
            {
                OnboardingTags.SecurityFeatureOnboardingImprovedSecurity,
                OnboardingTags.SecurityFeatureOnboardingAccountRecovery,
                OnboardingTags.SecurityFeatureOnboardingDeviceManagement
            };
            CarouselItems = new List<CarouselItem>()
            {
                new CarouselItem(new ImageData(ImageSource.BuiltIn, SecurityImageName), OnboardingStrings.ImprovedSecurityTitle, OnboardingStrings.ImprovedSecurityDescription),
                new CarouselItem(new ImageData(ImageSource.BuiltIn, AccountRecoveryImageName), OnboardingStrings.AccountRecoveryTitle, OnboardingStrings.AccountRecoveryDescription),
                new CarouselItem(new ImageData(ImageSource.BuiltIn, DeviceManagementImageName), OnboardingStrings.DeviceManagementTitle, OnboardingStrings.DeviceManagementDescription)
            };
            // Sentinel value: it makes the following assignment of 0 count as a change, so the
            // first page view is reported. ReportUserAction sees the sentinel and sends no action
            // for this initial move.
            _carouselIndex = Int32.MinValue;
            CarouselIndex = 0;
        }

        private Task DoBackward()
        {
            if (!IsFirstIndex)
            {
                --CarouselIndex;
            }

            return Task.CompletedTask;
        }

        private async Task DoOnward()
        {
            if (IsFinalIndex)
            {
                // The last page has no next index to set, so the action is reported directly;
                // CarouselIndex + 1 is greater than the current index, which selects the
                // next-action format for the last page's tag.
                ReportUserAction(CarouselIndex + 1);
                await StartOnwardJourney();
            }
            else
            {
                // Going through the setter reports the next action for the old page and the view
                // of the new one.
                ++CarouselIndex;
            }
        }

        private async Task StartOnwardJourney()
        {
            await _onboardingBehavior.CompleteSecurityFeatureOnboarding();
            SimpleNavigator.NavigateToRoot<LoginViewModel>(null);
        }

        private void ReportChangePageIndex()
        {
            // Called after the new index is stored, so it reports the page now shown; for example,
            // index 1 formats the account recovery tag.
            var areaPageTag = string.Format(OnboardingTags.SecurityFeatureOnboardingPageTagFormat, _pageTags[CarouselIndex]);
            _analyticsTracker.ReportAppState(areaPageTag);
        }

        private void ReportUserAction(int newIndex)
        {
            // Skips reporting only while the sentinel is stored, which happens only during the
            // constructor's first assignment.
            if (_carouselIndex != Int32.MinValue)
            {
                // Moving from index 1 to 2 picks the next format, and 1 to 0 picks the previous
                // format; either way the tag is for page 1, the page being left.
                string format = newIndex > CarouselIndex ? OnboardingTags.SecurityFeatureOnboardingNextActionTagFormat : OnboardingTags.SecurityFeatureOnboardingPreviousActionTagFormat;
                var areaPageTag = string.Format(format, _pageTags[CarouselIndex]);
                _analyticsTracker.ReportUserAction(areaPageTag);
            }
        }
    }
}
