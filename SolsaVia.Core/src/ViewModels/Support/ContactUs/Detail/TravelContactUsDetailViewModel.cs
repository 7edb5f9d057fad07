/*
 * Backs the travel contact details screen: four commands dial fixed travel phone numbers through
 * the confirmation dialer, and one opens an online contact form. Every command first reports a
 * user action tag made of the page tag and its own suffix. The page tag alone is reported as app
 * state when the view initialises. The form command builds the form URL from the app's base URL,
 * exchanges it for an unauthenticated web journey URI and opens that inside the app. Command
 * properties build a new command on every read.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class TravelContactUsDetailViewModel : BaseSolsaViaViewModel 
    {
        private readonly IUriComponent _uriComponent;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        private readonly AppConfiguration _appConfig;

        public ICommand OnlineFormCommand => new NonMvvmCrossAsyncCommand(DoOpenOnlineForm);
        
        public IAsyncCommand ManagePolicyNumberCommand => new NonMvvmCrossAsyncCommand(DoCallManagePolicyNumber);
        
        public IAsyncCommand OverseasEmergencyNumberCommand => new NonMvvmCrossAsyncCommand(DoCallOverseasEmergencyNumber);
        
        public IAsyncCommand OverseasNonEmergencyNumberCommand => new NonMvvmCrossAsyncCommand(DoCallOverseasNonEmergencyNumber);
        
        public IAsyncCommand ClaimsNumberCommand => new NonMvvmCrossAsyncCommand(DoCallClaimsNumber);

        public TravelContactUsDetailViewModel(IAnalyticsTracker analyticsTracker,
            IUriComponent uriComponent,
            IConfirmationDialer phoneDialer, 
            IWebDeepLinkJourneyBehavior webJourneyBehavior, 
            AppConfiguration appConfig) : base(analyticsTracker)
        {
            _uriComponent = uriComponent;
            _confirmationDialer = phoneDialer;
            _webJourneyBehavior = webJourneyBehavior;
            _appConfig = appConfig;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(GetPageTag());
        }

        /// <summary>
        /// The only awaited flow here. The action is tracked before the web journey lookup, so a
        /// tap counts even if no form opens.
        /// </summary>
        private async Task DoOpenOnlineForm()
        {
            TrackUserAction(SupportTags.OnlineFormCtaSuffix);
            
            // The contact form path is applied to the configured base URL, and AbsoluteUri turns
            // the result into the string the journey behavior takes.
            var url = new UrlBuilder()
                .WithPath(SupportPaths.ContactUsFormPath)
                .Build(_appConfig.BellalinBaseUrl)
                .AbsoluteUri;
            var journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);
            
            // A null journey URI ends the tap without opening anything or showing a message.
            if (journeyUri != null)
            {
                _uriComponent.InvokeUriInternally(journeyUri);
            }
        }

        private Task DoCallManagePolicyNumber()
        {
            return AttemptCallWithUserActionSuffix(PhoneNumberStrings.TravelProductDetailHelpNumber, SupportTags.ManagePolicyCtaSuffix);
        }

        private Task DoCallOverseasEmergencyNumber()
        {
            return AttemptCallWithUserActionSuffix(PhoneNumberStrings.TravelOverseasEmergencyNumber, 
                SupportTags.OverseasEmergencyNumberCtaSuffix);
        }

        private Task DoCallOverseasNonEmergencyNumber()
        {
            return AttemptCallWithUserActionSuffix(PhoneNumberStrings.TravelOverseasNonEmergencyNumber,
                SupportTags.OverseasNonEmergencyNumberCtaSuffix);
        }

        private Task DoCallClaimsNumber()
        {
            return AttemptCallWithUserActionSuffix(PhoneNumberStrings.TravelClaimsUkNumber, SupportTags.ClaimsCtaSuffix);
        }
        
        /// <summary>
        /// The prefix and suffix are concatenated directly, with no separator. TrackUserAction then
        /// adds a pipe before the action suffix.
        /// </summary>
        private string GetPageTag()
        {
            return SupportTags.ContactUsDetailsTagPrefix + SupportTags.ContactUsDetailsTravelPageSuffix;
        }

        private void TrackUserAction(string actionTagSuffix)
        {
            AnalyticsTracker.ReportUserAction($"{GetPageTag()}|{actionTagSuffix}");
        }

        /// <summary>
        /// Shared by the four phone commands. It tracks first, then dials, and returns an already
        /// completed task because the dialer call is not awaited.
        /// </summary>
        private Task AttemptCallWithUserActionSuffix(string phoneNumber, string analyticsActionTagSuffix)
        {
            TrackUserAction(analyticsActionTagSuffix);
            var callModel = new ConfirmationDialerCallModel {PhoneNumber = phoneNumber};
            
            _confirmationDialer.Dial(callModel);
            
            return Task.CompletedTask;
        }
    }
}
