/*
 * Backs the critical illness contact details screen. Each tap command first records an analytics
 * user action. It then either opens the confirmation dialer with a fixed phone number or, for the
 * email link, opens a mail composer addressed to the contact address. Every tag starts with the
 * page tag from GetPageTag, and action tags append their suffix after a pipe. The bare page tag is
 * reported as app state when the view initialises. The command properties are expression-bodied,
 * so every read builds a fresh command object.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components.Email;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class CriticalIllnessContactUsDetailViewModel : BaseSolsaViaViewModel
    {
        private readonly IConfirmationDialer _phoneDialer;
        private readonly IEmailComposer _emailComposer;

        public IAsyncCommand ManagePolicyNumberClickedCommand => new NonMvvmCrossAsyncCommand(DoManagePolicyNumberClicked);
        
        public IAsyncCommand EmailLinkClickedCommand => new NonMvvmCrossAsyncCommand(DoEmailLinkClicked);

        public IAsyncCommand UkClaimsNumberClickedCommand => new NonMvvmCrossAsyncCommand(DoUkClaimsNumberClicked);

        public IAsyncCommand OverseasClaimsNumberClickedCommand =>
            new NonMvvmCrossAsyncCommand(DoOverseasClaimsNumberClicked);

        public CriticalIllnessContactUsDetailViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer phoneDialer, IEmailComposer emailComposer) : base(analyticsTracker)
        {
            _phoneDialer = phoneDialer;
            _emailComposer = emailComposer;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(GetPageTag());
        }

        private Task DoManagePolicyNumberClicked()
        {
            return DialNumber(SupportTags.ManagePolicyCtaSuffix, PhoneNumberStrings.GeneralEnquiries);
        }

        private Task DoEmailLinkClicked()
        {
            TrackUserAction(SupportTags.EmailLinkTappedSuffix);

            // Tracking has already run before this check, so the tap is counted either way. When
            // the device cannot send mail, an alert with one OK button carrying no command is
            // shown instead.
            if (_emailComposer.CanSendEmail)
            {
                var email = new Email.Builder(new[] {EmailAddressStrings.ContactUsEmailAddress}).Build();
                _emailComposer.ComposeEmail(email);
            }
            else
            {
                SimplePopupPresenter.ShowAlert(new AlertViewModel
                {
                    Message = SupportStrings.SendEmailUnavailable,
                    NeutralAction = new Tuple<string, IAsyncCommand>(CommonStrings.Ok,
                        null)
                });
            }

            return Task.CompletedTask;
        }
        
        private Task DoUkClaimsNumberClicked()
        {
            return DialNumber(SupportTags.ClaimsCtaSuffix, PhoneNumberStrings.LifeAndCriticalIllnessClaimsNumber);
        }

        private Task DoOverseasClaimsNumberClicked()
        {
            return DialNumber(SupportTags.OverseasClaimsCtaSuffix,
                PhoneNumberStrings.CriticalIllnessOverseasClaimsNumber);
        }

        /// <summary>
        /// The page tag is the contact us page tag and the critical illness suffix joined by a
        /// pipe, so a full action tag reads page|suffix|action.
        /// </summary>
        private static string GetPageTag()
        {
            return $"{SupportTags.ContactUsPageTag}|{SupportTags.ContactUsDetailsCriticalIllnessTagSuffix}";
        }

        /// <summary>
        /// Shared by the three phone commands. It tracks the action before dialing and returns an
        /// already completed task, because the dialer call is not awaited.
        /// </summary>
        private Task DialNumber(string tagSuffix, string phoneNumber)
        {
            TrackUserAction(tagSuffix);
            var callModel = new ConfirmationDialerCallModel {PhoneNumber = phoneNumber};
            _phoneDialer.Dial(callModel);
            return Task.CompletedTask;
        }

        private void TrackUserAction(string actionTagSuffix)
        {
            AnalyticsTracker.ReportUserAction($"{GetPageTag()}|{actionTagSuffix}");
        }
    }
}
