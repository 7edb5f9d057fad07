/*
 * Hosts the home claim screen, whose content comes from a child view model. This class sets up the
 * child with the policy number and two commands. The policy number is read from the navigation
 * context in ViewIsInitializing, so SetUp must run after it. Click events from the child are
 * reported as analytics actions. The privacy command opens the data disclaimer screen, and the
 * online-claim command opens a generated claim journey externally.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Products.Claim;
using SolsaVia.Core.Behaviors.Web;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Products.Claim
{
    public class HomeClaimViewModel : BaseSolsaViaViewModel
    {
        public IHomeClaimChildViewModel ChildViewModel { get; }

        /// <summary>
        /// This field is null until ViewIsInitializing reads it from PolicyNumberNavigationData.
        /// </summary>
        private string _policyNumber;

        
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IWebNavigator _webNavigator;
        
        public HomeClaimViewModel(IAnalyticsTracker analyticsTracker,
			IHomeClaimChildViewModel childViewModel, 
            IPolicyWebJourneyBehavior policyWebJourneyBehavior,
            IWebNavigator webNavigator)
			: base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
			
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _webNavigator = webNavigator;
        }
		
		public override void ViewIsInitializing()
		{
            base.ViewIsInitializing();
			
            AnalyticsTracker.ReportAppState(ClaimTags.HomeClaimPageTag);

		    _policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            
            // The handler is removed again in ViewWillBeCleanedUp, so the two must stay paired.
            ChildViewModel.OnClickEvent += ChildViewModel_OnClickEvent;
		}
        
        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnClickEvent -= ChildViewModel_OnClickEvent;
            
            base.ViewWillBeCleanedUp();
        }
        
        public void SetUp()
        {
            // If this runs before ViewIsInitializing, the child receives a null policy number.
            ChildViewModel.SetUp(_policyNumber, 
                new NonMvvmCrossAsyncCommand(PerformPrivacyPolicy),
                new NonMvvmCrossAsyncCommand<string>(PerformOnlineClaim));
        }
        
        private void ChildViewModel_OnClickEvent(object sender, HomeClaimEventType eventType)
        {
            // Only the two call events are reported. Any other event type falls through the switch
            // and is ignored.
            switch (eventType)
            {
                case (HomeClaimEventType.CallHomeInsuranceTapped):
                    AnalyticsTracker.ReportUserAction(ClaimTags.HomeClaimsHomeInsuranceCallActionTag);
                    break;

                case (HomeClaimEventType.CallEmergencyCoverTapped):
                    AnalyticsTracker.ReportUserAction(ClaimTags.HomeClaimsEmergencyCoverCallActionTag);
                    break;
            }
        }
        
        private Task PerformPrivacyPolicy()
        {
            AnalyticsTracker.ReportUserAction(ClaimTags.HomeClaimsDataDisclaimerTappedActionTag);
            SimpleNavigator.NavigateTo<HomeClaimDataDisclaimerViewModel>();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The string argument is ignored, and the claim journey is generated from the home policy
        /// behavior alone.
        /// </summary>
        private async Task PerformOnlineClaim(string _)
        {
            var claimUri = await _policyWebJourneyBehavior.GenerateHomePolicyClaimJourney();
            
            // The claim action is reported only when a URI was generated. The disclaimer tap, by
            // contrast, is reported before navigating.
            if (claimUri != null)
            {
                AnalyticsTracker.ReportUserAction(ClaimTags.HomeClaimsClaimOnlineActionTag);
                _webNavigator.OpenUrlExternally(claimUri.AbsoluteUri);
            }
        }
    }
}
