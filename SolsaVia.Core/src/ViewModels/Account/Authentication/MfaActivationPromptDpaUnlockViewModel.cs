/*
 * Hosts a child view model that prompts the user to set up MFA after a DPA unlock, and turns the
 * child's user events into analytics plus navigation. The handler is attached in
 * ViewIsInitializing and detached in ViewWillBeCleanedUp. This pairing keeps it from being
 * attached twice or staying attached after cleanup. A set-up tap starts MFA activation tagged as
 * the DPA unlock journey.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.ViewModels.BottomNavigation;
using System.Collections.Generic;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class MfaActivationPromptDpaUnlockViewModel : BaseSolsaViaViewModel
    {
        public IMfaActivationPromptDpaUnlockChildViewModel ChildViewModel { get; }
        public string Title { get { return DpaUnlockStringResources.Title; } }

        public MfaActivationPromptDpaUnlockViewModel(
            IMfaActivationPromptDpaUnlockChildViewModel childViewModel,
            IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Subscribed after base initialization and removed before base cleanup, so the handler
            // is only live between the two lifecycle calls.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
            AnalyticsTracker.ReportAppState(StringResources.Analytics.DpaUnlockTags.MfaActivationPromptDpaUnlockViewModelPageTag);
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        /// <summary>
        /// The view calls this to forward set-up to the child.
        /// </summary>
        public void SetUp() => ChildViewModel.SetUp();

        private void ChildViewModel_OnUserEvent(object sender, MfaActivationPromptDpaUnlockEventType eventType)
        {
            // Only two event types are handled here. Any other value matches no case, so nothing
            // is reported and no navigation happens.
            switch (eventType)
            {
                case MfaActivationPromptDpaUnlockEventType.SET_UP_TAP:
                    // The journey type travels in the navigation dictionary so later MFA screens
                    // treat this as the DPA unlock flow, whose completion screen routes back to
                    // the hub root.
                    IDictionary<string, string> navigationData = new MfaActivationStartNavigationData { JourneyType = MfaJourneyType.DPA_UNLOCK_ACTIVATION }.EncodeIntoDictionary();
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.SetUpTwoStepVerificationTappedTag);
                    SimpleNavigator.NavigateTo<MfaActivationStartViewModel>(navigationData);
                    break;
                case MfaActivationPromptDpaUnlockEventType.RETURN_TO_DASHBOARD_TAP:
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.DpaUnlockTags.ReturnToDashboardTappedTag);
                    // NavigateToRoot replaces the stack with the hub instead of only going back
                    // one screen.
                    SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
                    break;
            }
        }
    }
}
