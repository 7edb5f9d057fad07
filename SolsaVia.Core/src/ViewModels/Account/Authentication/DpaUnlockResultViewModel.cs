/*
 * Shows the outcome of a DPA unlock as an overlay. Every text, icon and analytics tag is looked up
 * in a dictionary keyed by the DpaUnlockResult, which is read lazily from the navigation context
 * and then cached. ViewIsInitializing reports the page tag for that result. The primary command
 * reports a tap tag, and only for the success-with-logout result does it also log out and reset
 * navigation to the login screen. The secondary button, the logout path and the cancel analytics
 * all depend on the same ShowSecondaryButton check.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Behaviors.Logout;
using Bellalin.Mobile.Models.Authentication;
using Bellalin.Mobile.ViewModels.Mvx.Overlay;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using SolsaVia.Core.StringResources.Analytics;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class DpaUnlockResultViewModel : BaseOverlayViewModel
    {
        private const string UnlockSuccessImageName = "unlock_with_policy_documents";
        private const string UnlockSuccessWithLogoutImageName = "unlock_with_policy_documents";
        private const string UnlockFailedImageName = "unlock_failed";

        /// <summary>
        /// Cached navigation context. It stays null until the first GetUnlockResult call fills it,
        /// and every later lookup reuses it.
        /// </summary>
        private DpaUnlockResultNavigationData _navigationData = null;
        /// <summary>
        /// The constructor fills each of these maps with one entry for each of the three results. A
        /// result missing from a map makes the indexer throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<DpaUnlockResult, string> _primaryButtonTextMap;
        private readonly IDictionary<DpaUnlockResult, string> _iconMap;
        private readonly IDictionary<DpaUnlockResult, string> _titleMap;
        private readonly IDictionary<DpaUnlockResult, string> _messageMap;
        private readonly IDictionary<DpaUnlockResult, string> _pageTagMap;
        private readonly IDictionary<DpaUnlockResult, string> _primaryCommandTagMap;

        private readonly IDpaUnlockResources _dpaUnlockResources;
        private readonly ILogoutBehavior _logoutBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;

        public override IAsyncCommand PrimaryAction
        {
            // Each read of this property builds a new command object that wraps DoPrimaryCommand.
            get { return new NonMvvmCrossAsyncCommand(DoPrimaryCommand); }
        }

        public override IAsyncCommand CancelAction
        {
            get { return new NonMvvmCrossAsyncCommand(DoCancelCommand); }
        }

        public string Message
        {
            get { return _messageMap[GetUnlockResult()]; }
        }

        public string Title
        {
            get { return _titleMap[GetUnlockResult()]; }
        }

        public string PrimaryButtonText
        {
            get { return _primaryButtonTextMap[GetUnlockResult()]; }
        }

        /// <summary>
        /// This text is the same for every result, but it is only shown when ShowSecondaryButton is
        /// true.
        /// </summary>
        public string SecondaryButtonText
        {
            get { return _dpaUnlockResources.SuccessfulLogOutNoThanks; }
        }

        public string Icon
        {
            get { return _iconMap[GetUnlockResult()]; }
        }

        public bool ShowSecondaryButton
        {
            // True only for success with logout. The same check decides whether DoPrimaryCommand
            // logs out and whether DoCancelCommand reports a tag.
            get { return GetUnlockResult() == DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT; }
        }

        public DpaUnlockResultViewModel(ILogoutBehavior accountSessionBehavior, IDpaUnlockResources resources, IAnalyticsTracker analyticsTracker)
        {
            _logoutBehavior = accountSessionBehavior;
            _dpaUnlockResources = resources;
            _analyticsTracker = analyticsTracker;
            // Example: FAILED_DPA_UNLOCK resolves to PolicyFailedTitle, FailureMessage,
            // CommonStrings.Ok, the failed image and the failed page tag. Both success results
            // share the unlocked title.
            _titleMap = new Dictionary<DpaUnlockResult, string>
            {
                { DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, resources.PolicyUnlockedTitle },
                { DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, resources.PolicyUnlockedTitle },
                { DpaUnlockResult.FAILED_DPA_UNLOCK, resources.PolicyFailedTitle }
            };

            _messageMap = new Dictionary<DpaUnlockResult, string>
            {
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, resources.SuccessfulLogOutMessage },
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, resources.SuccessfulFullAccessMessage },
                {DpaUnlockResult.FAILED_DPA_UNLOCK, resources.FailureMessage }
            };

            // Only the logout result gets its own button label. The other two results use the
            // common Ok text.
            _primaryButtonTextMap = new Dictionary<DpaUnlockResult, string>
            {
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, resources.SuccessfulLogOut },
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, CommonStrings.Ok },
                {DpaUnlockResult.FAILED_DPA_UNLOCK, CommonStrings.Ok }
            };

            _iconMap = new Dictionary<DpaUnlockResult, string>
            {
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, UnlockSuccessWithLogoutImageName},
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, UnlockSuccessImageName},
                {DpaUnlockResult.FAILED_DPA_UNLOCK, UnlockFailedImageName}
            };
            _pageTagMap = new Dictionary<DpaUnlockResult, string>
            {
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, DpaUnlockTags.UnlockSuccessfulPageTag},
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, DpaUnlockTags.UnlockSuccessfulPageTag},
                {DpaUnlockResult.FAILED_DPA_UNLOCK, DpaUnlockTags.UnlockFailedPageTag}
            };

            _primaryCommandTagMap = new Dictionary<DpaUnlockResult, string>
            {
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_AND_LOG_OUT, DpaUnlockTags.UnlockSuccessfulLogOutTappedTag},
                {DpaUnlockResult.SUCCESSFUL_DPA_UNLOCK_NO_LOG_OUT, DpaUnlockTags.UnlockSuccessfulOkTappedTappedTag},
                {DpaUnlockResult.FAILED_DPA_UNLOCK, DpaUnlockTags.UnlockFailedOkTappedTag}
            };
        }

        public override void ViewIsInitializing()
        {
            // This is often the first call to GetUnlockResult, so it may be the point where the
            // navigation context is read and cached.
            _analyticsTracker.ReportAppState(_pageTagMap[GetUnlockResult()]);
        }

        private async Task DoPrimaryCommand()
        {
            // The tap is reported before any logout work starts, so the tag is already sent even
            // if Logout later throws.
            _analyticsTracker.ReportUserAction(_primaryCommandTagMap[GetUnlockResult()]);
            // For the no-logout and failed results the command only records the tap and does not
            // navigate.
            if (ShowSecondaryButton)
            {
                // Logout is awaited before NavigateToRoot, so the login root is only shown once
                // the logout call has completed.
                await _logoutBehavior.Logout(true);
                SimpleNavigator.NavigateToRoot<LoginViewModel>();
            }
            
        }

        private Task DoCancelCommand()
        {
            // Cancel reports analytics only in the logout case. It does no asynchronous work, so
            // it returns a completed task.
            if(ShowSecondaryButton)
            {
                _analyticsTracker.ReportUserAction(DpaUnlockTags.UnlockSuccessfulNoThanksTappedTag);
            }
            return Task.CompletedTask;
        }

        private DpaUnlockResult GetUnlockResult()
        {
            // The context is fetched once per instance. Every property getter and command calls
            // this method, so they all see the same result.
            if (_navigationData == null)
            {
                _navigationData = GetNavigationContext<DpaUnlockResultNavigationData>();
            }
            return _navigationData.DpaUnlockResult;
        }
    }
}
