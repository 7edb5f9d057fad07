/*
 * Shows the result of a photo verification upload and offers follow-up actions. When the view
 * initializes, the status in the navigation data decides the icon, texts and commands. An accepted
 * upload offers Done, which returns to the navigation hub. A rejected one offers policy questions
 * through an external web journey and a way back to the unlock options. Every action reports an
 * analytics tag with a shared dictionary holding the product type, which is filled during
 * initialization, so the commands rely on ViewIsInitializing having run first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.ViewModels.BottomNavigation;

using static Bellalin.Mobile.Application.Support.Analytics.TagResources.ContextKeys;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class PhotoVerificationResultViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Icon resource names: the accepted status uses the success icon and the rejected status
        /// uses the general one.
        /// </summary>
        private const string PhotoVerificationSuccessIcon = "photo_verification_success_icon";
        private const string PhotoVerificationGeneralIcon = "photo_verification_general_icon";

        /// <summary>
        /// Built in ViewIsInitializing and passed with every app-state and user-action report, so
        /// each event carries the product type from the navigation context.
        /// </summary>
        private IDictionary<string, object> _additionalAnalyticsData;

        private readonly IDpaUnlockResources _dpaUnlockResources;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;

        public string Title => _dpaUnlockResources.Title;

        public string IconName { get; private set; }

        public string Header { get; private set; }

        public string BodyText { get; private set; }

        public string PrimaryActionText { get; private set; }

        public string SecondaryActionText { get; private set; }

        public string ContactUsPhoneNumber => _dpaUnlockResources.ContactUsPhoneNumber;

        public IAsyncCommand PrimaryAction { get; private set; }

        public IAsyncCommand SecondaryAction { get; private set; }

        /// <summary>
        /// A new command is created each time this property is read; it is not cached.
        /// </summary>
        public IAsyncCommand ContactUsAction =>
            new NonMvvmCrossAsyncCommand(ContactUsTapped, AsyncCommandExecution.SingleInstance);

        public PhotoVerificationResultViewModel(
            IAnalyticsTracker analyticsTracker,
            IConfirmationDialer confirmationDialer,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IDpaUnlockResources dpaUnlockResources,
            IWebNavigator webNavigator) : base(analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;
            _webNavigator = webNavigator;
            _confirmationDialer = confirmationDialer;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _dpaUnlockResources = dpaUnlockResources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Reads the data this screen was navigated to with; its Status and ProductType drive
            // everything that follows.
            var context = GetNavigationContext<PhotoVerificationResultNavigationData>();

            string currentTag = null;
            _additionalAnalyticsData = new Dictionary<string, object>
            {
                [ProductTypeKey] = context.ProductType
            };
            // Only Accepted and Rejected are handled; each case sets the header, body, icon, page
            // tag and commands together.
            switch (context.Status)
            {
                case PhotoUploadStatus.Accepted:
                    Header = _dpaUnlockResources.SubmittedSuccessHeader;
                    BodyText = _dpaUnlockResources.SubmittedSuccessBody;
                    currentTag = DpaUnlockTags.SubmissionSuccessfulPageTag;
                    IconName = PhotoVerificationSuccessIcon;
                    PrimaryAction = new NonMvvmCrossAsyncCommand(
                        () => NavigateHome(DpaUnlockTags.SubmissionSuccessfulDoneTappedTag),
                        AsyncCommandExecution.SingleInstance);
                    PrimaryActionText = CommonStrings.Done;
                    // Cleared so that no secondary command is offered after a successful
                    // submission.
                    SecondaryAction = null;
                    break;

                case PhotoUploadStatus.Rejected:
                    Header = _dpaUnlockResources.SubmissionFailedHeader;
                    BodyText = _dpaUnlockResources.SubmissionFailedBody;
                    currentTag = DpaUnlockTags.SubmissionFailedPageTag;
                    IconName = PhotoVerificationGeneralIcon;
                    PrimaryAction = new NonMvvmCrossAsyncCommand(
                        () => DoUnlockWithPolicyQuestions(DpaUnlockTags.SubmissionFailedQuestionsTappedTag),
                        AsyncCommandExecution.SingleInstance);
                    PrimaryActionText = _dpaUnlockResources.UnlockPolicyQuestionsTitle;
                    SecondaryAction = new NonMvvmCrossAsyncCommand(
                        () => NavigateToOptions(DpaUnlockTags.SubmissionFailedStartAgainTappedTag),
                        AsyncCommandExecution.SingleInstance);
                    SecondaryActionText = _dpaUnlockResources.StartAgain;
                    break;
            }

            // Reported after the switch so that the page tag chosen by the status goes out with
            // the product type data.
            _analyticsTracker.ReportAppState(currentTag, _additionalAnalyticsData);
        }

        /// <summary>
        /// Reports the tag with the shared analytics data before leaving, then navigates to the hub
        /// screen as root.
        /// </summary>
        private Task NavigateHome(string tag)
        {
            _analyticsTracker.ReportUserAction(tag, _additionalAnalyticsData);
            SimpleNavigator.NavigateToRoot<AppNavigationHubViewModel>();
            return Task.CompletedTask;
        }

        private Task NavigateToOptions(string tag)
        {
            _analyticsTracker.ReportUserAction(tag, _additionalAnalyticsData);
            SimpleNavigator.NavigateBackToOrNew<DpaUnlockOptionsViewModel>();
            return Task.CompletedTask;
        }

        private Task ContactUsTapped()
        {
            _analyticsTracker.ReportUserAction(DpaUnlockTags.SubmissionFailedContactUsTappedTag,
                _additionalAnalyticsData);

            // Dials the contact number from the unlock resources, after reporting the
            // submission-failed contact tag.
            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = ContactUsPhoneNumber
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Awaits the unlock journey URL; if none comes back, nothing is reported and no page
        /// opens. When a URL does come back, it is opened outside the app rather than in the
        /// internal web view.
        /// </summary>
        private async Task DoUnlockWithPolicyQuestions(string tag)
        {
            var url = await _policyWebJourneyBehavior.GenerateLockedPolicyUnlockJourney();
            if (url != null)
            {
                _analyticsTracker.ReportUserAction(tag, _additionalAnalyticsData);
                _webNavigator.OpenUrlExternally(url.AbsoluteUri);
            }
        }
    }
}
