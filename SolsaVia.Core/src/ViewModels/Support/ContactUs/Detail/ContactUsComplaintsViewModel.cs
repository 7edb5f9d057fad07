/*
 * Backs the complaints contact page: three commands call fixed complaint phone numbers through the
 * confirmation dialer, and a fourth opens the complaints-process web page outside the app. Every
 * tap first reports its own analytics action tag, and showing the page is reported as app state
 * when the view initialises. The call commands share one helper that logs and then dials. The web
 * command builds an absolute URL from the configured base address and turns it into an
 * unauthenticated web journey before passing it to the URI component.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Resource;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using StringResourcesAnalytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public class ContactUsComplaintsViewModel : BaseSolsaViaViewModel
    {
        #region Private fields

        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IUriComponent _uriComponent;
        private readonly IWebDeepLinkJourneyBehavior _webJourneyBehavior;
        private readonly AppConfiguration _appConfig;

        #endregion

        #region Constructors

        public ContactUsComplaintsViewModel(IAnalyticsTracker analyticsTracker,
                                            IConfirmationDialer confirmationDialer,
                                            IUriComponent uriComponent,
                                            IWebDeepLinkJourneyBehavior webJourneyBehavior,
                                            AppConfiguration appConfig)
            : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
            _uriComponent = uriComponent;
            _webJourneyBehavior = webJourneyBehavior;
            _appConfig = appConfig;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of this property wraps the handler in a new command object, so no command
        /// state carries over between reads.
        /// </summary>
        public IAsyncCommand CallGeneralInsurance
        {
            get
            {
                return new NonMvvmCrossAsyncCommand(DoCallGeneralInsurance);
            }
        }

        public IAsyncCommand CallLifeInsurance
        {
            get
            {
                return new NonMvvmCrossAsyncCommand(DoCallLifeInsurance);
            }
        }

        public IAsyncCommand CallHealthcare
        {
            get
            {
                return new NonMvvmCrossAsyncCommand(DoCallHealthcare);
            }
        }

        /// <summary>
        /// Exposed as a plain ICommand, though it is built the same way as the async call commands.
        /// </summary>
        public ICommand GoComplaintsProcess
        {
            get
            {
                return new NonMvvmCrossAsyncCommand(DoGoComplaintsProcess);
            }
        }

        #endregion

        #region Overrides

        public override void ViewIsInitializing()
        {
            // Base initialisation runs before the page state is reported.
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResourcesAnalytics.SupportTags.ContactUsComplaintsPageTag);
        }

        #endregion

        #region Command tasks

        private Task DoCallGeneralInsurance()
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.ComplaintsGeneralInsuranceNumber, StringResourcesAnalytics.SupportTags.ContactUsComplaintsGeneralInsuranceTapped);
        }

        private Task DoCallLifeInsurance()
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.ComplaintsLifeInsuranceNumber, StringResourcesAnalytics.SupportTags.ContactUsComplaintsLifeInsuranceTapped);
        }

        private Task DoCallHealthcare()
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.ComplaintsHealthcareNumber, StringResourcesAnalytics.SupportTags.ContactUsComplaintsHealthcareTapped);
        }

        private async Task DoGoComplaintsProcess()
        {
            AnalyticsTracker.ReportUserAction(StringResourcesAnalytics.SupportTags.ContactUsComplaintsComplaintsProcessTapped);

            // The complaints-process path is resolved against the configured base URL and read
            // back as an absolute URI string.
            string url = new UrlBuilder()
                         .WithPath(SupportPaths.ComplaintsProcessPath)
                         .Build(_appConfig.BellalinBaseUrl)
                         .AbsoluteUri;

            Uri journeyUri = await _webJourneyBehavior.GetUnauthenticatedWebJourneyAsync(url);

            // If no journey URI comes back, nothing opens, but the analytics event has already
            // been sent.
            if (journeyUri != null)
            {
                _uriComponent.InvokeUriExternally(journeyUri);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared by the three call commands, so the tag is always reported before the dialer is
        /// asked to dial. The method does no asynchronous work of its own, which is why it hands
        /// back an already completed task.
        /// </summary>
        private Task AttemptCallWithUserAction(string phoneNumber, string analyticsActionTag)
        {
            AnalyticsTracker.ReportUserAction(analyticsActionTag);

            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = phoneNumber
            });

            return Task.CompletedTask;
        }

        #endregion
    }
}
