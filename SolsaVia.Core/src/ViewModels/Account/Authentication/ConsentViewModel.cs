/*
 * Shows the consent step of the DPA unlock flow and turns the user's choice into analytics plus
 * navigation. ViewIsInitializing must run first: it reads the DpaUnlockNavigationData that every
 * analytics call and the photo route depend on, and it reports the page view. Three commands then
 * lead onward. One opens the privacy notice. One opens the photo options page, passing it the same
 * navigation data encoded as a dictionary. The third opens an external web journey for answering
 * policy questions, but only when a URL comes back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Verification;
using Bellalin.Mobile.ViewModels.Analytics;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Operations.Authentication;
using SolsaVia.Core.StringResources.Analytics;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.ViewModels.NavigationData;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.Application.Support.Diagnostics;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Privacy;
using Bellalin.Mobile.Application.Support.Injection;
using System.Diagnostics.CodeAnalysis;
using Bellalin.Mobile.Models.Policy;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Authentication.Verification.Models;
using SolsaVia.Core.Models;

namespace SolsaVia.Core.ViewModels.Account.Authentication
{
    public class ConsentViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Set in ViewIsInitializing; until then it is null, so GetAdditionalData and the photo
        /// command would throw a NullReferenceException if reached earlier.
        /// </summary>
        private DpaUnlockNavigationData _navigationData;
        private readonly IDpaUnlockResources _dpaUnlockResources;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly IWebNavigator _webNavigator;

        /// <summary>
        /// Expression-bodied, so each read of these properties builds a new command object around
        /// the same private method.
        /// </summary>
        public IAsyncCommand OpenPrivacyCommand => new NonMvvmCrossAsyncCommand(DoOpenPrivacy);
        public IAsyncCommand UnlockWithQuestionsCommand => new NonMvvmCrossAsyncCommand(DoUnlockWithPolicyQuestions);
        public IAsyncCommand UnlockWithPhotoVerificationCommand => new NonMvvmCrossAsyncCommand(DoUnlockWithPhotoVerification);

        /// <summary>
        /// All text properties pass straight through to the injected resources; nothing is cached
        /// here.
        /// </summary>
        public string Title => _dpaUnlockResources.Title;
        public string ConsentTitle => _dpaUnlockResources.ConsentTitle;
        public string ConsentMoreInfo => _dpaUnlockResources.ConsentMoreInfo;
        public string UnlockConsentDetailPrivacy => _dpaUnlockResources.UnlockConsentDetailPrivacy;
        public string ConsentDescriptionTwo => _dpaUnlockResources.ConsentDescriptionTwo;
        public string ContinueButtonText => _dpaUnlockResources.ContinueButtonText;
        public string UnlockPolicyQuestionsTitle => _dpaUnlockResources.UnlockPolicyQuestionsTitle;
        public string ConsentDescriptionOne => _dpaUnlockResources.ConsentDescriptionOne;

        public ConsentViewModel(IAnalyticsTracker analyticsTracker,
                                IPolicyWebJourneyBehavior policyWebJourneyBehavior,
                                IDpaUnlockResources dpaUnlockResources,
                                IWebNavigator webNavigator)
          : base(analyticsTracker)
        {
            _analyticsTracker = analyticsTracker;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _dpaUnlockResources = dpaUnlockResources;
            _webNavigator = webNavigator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Must be read before the analytics report below, since GetAdditionalData pulls
            // ProductType from this field.
            _navigationData = this.GetNavigationContext<DpaUnlockNavigationData>();
            _analyticsTracker.ReportAppState(DpaUnlockTags.ConsentPageTag, GetAdditionalData());
        }

        private Task DoOpenPrivacy()
        {
            TrackTags(DpaUnlockTags.ConsentPrivacyNoticeTappedTag);
            // No navigation data is passed here, unlike the photo route.
            SimpleNavigator.NavigateTo<PrivacyNoticeViewModel>();
            return Task.CompletedTask;
        }

        private Task DoUnlockWithPhotoVerification()
        {
            TrackTags(DpaUnlockTags.ConsentContinueTappedTag);
            // Forwards the whole navigation context, so the photo options page can decode the same
            // product type and policy number.
            SimpleNavigator.NavigateTo<DpaUnlockPhotoOptionsViewModel>(_navigationData.EncodeIntoDictionary());
            return Task.CompletedTask;
        }

        private async Task DoUnlockWithPolicyQuestions()
        {
            // Awaits the journey URL before anything else; when it is null the tap is neither
            // tracked nor acted on, so the user sees no response.
            var url = await _policyWebJourneyBehavior.GenerateLockedPolicyUnlockJourney();

            if (url != null)
            {
                TrackTags(DpaUnlockTags.ConsentQuestionsTappedTag);
                // Opens outside the app using the absolute form of the returned URI.
                _webNavigator.OpenUrlExternally(url.AbsoluteUri);
            }
        }

        private void TrackTags(string tag)
        {
            // Every user action from this page carries the same product-type context as the page
            // view.
            _analyticsTracker.ReportUserAction(tag, GetAdditionalData());
        }

        private IDictionary<string, object> GetAdditionalData()
        {
            // Builds a fresh one-entry dictionary on each call, keyed by the shared product-type
            // context key, so separate reports never share one instance.
            return new Dictionary<string, object>
            {
                { Bellalin.Mobile.Application.Support.Analytics.TagResources.ContextKeys.ProductTypeKey, _navigationData.ProductType }
            };
        }
    }
}
