/*
 * Drives the landing screen of the replace-vehicle flow. When initialising, it reports the page
 * state and stores the vehicle navigation data that both commands read. The FAQ command goes to
 * the FAQ screen, passing only the policy number. The next command starts a new quote for the
 * policy and registration, then moves to the keeper/owner screen. ViewIsInitializing must run
 * before either command, or the stored navigation data is null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.ReplaceVehicle;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.StringResources.Analytics.Products.Detail.Motor.ReplaceVehicle;
using SolsaVia.Core.ViewModels.NavigationData;

namespace SolsaVia.Core.ViewModels.Products.Detail.Motor.ReplaceVehicle
{
    public class ReplaceVehicleLandingViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Each read of these properties creates a new command instance.
        /// </summary>
        public IAsyncCommand FaqCommand => new NonMvvmCrossAsyncCommand(NavigateToFaqs);
        public IAsyncCommand NextCommand => new NonMvvmCrossAsyncCommand(NavigateNext);
        
        private VehicleNavigationData _navigationData;

        private readonly IReplaceVehicleBehavior _replaceVehicleBehavior;

        public ReplaceVehicleLandingViewModel(
            IReplaceVehicleBehavior replaceVehicleBehavior,
            IAnalyticsTracker analyticsTracker) 
            : base(analyticsTracker)
        {	
            _replaceVehicleBehavior = replaceVehicleBehavior;
        }
        
        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ReplaceVehicleTags.ReplaceVehicleLandingPageTag);

            _navigationData = GetNavigationContext<VehicleNavigationData>();
        }

        private Task NavigateToFaqs()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.ReplaceVehicleLandingFaqsTappedTag);
			SimpleNavigator.NavigateTo<ReplaceVehicleFaqsViewModel>(CreateNavigationDataWithPolicyNumber());
	        
            return Task.CompletedTask;
        }

        private async Task NavigateNext()
        {
            AnalyticsTracker.ReportUserAction(ReplaceVehicleTags.ReplaceVehicleLandingNextTappedTag);

            // Awaited so navigation happens only after the quote has started; if StartNewQuote
            // throws, the screen does not move on.
            await _replaceVehicleBehavior.StartNewQuote(_navigationData.PolicyNumber, _navigationData.VehicleRegistration);
            SimpleNavigator.NavigateTo<KeeperOwnerViewModel>(CreateNavigationDataWithPolicyNumber());
        }

        /// <summary>
        /// Encodes only the policy number. The FAQ screen reads it back as
        /// PolicyNumberNavigationData in its SetUp.
        /// </summary>
        private IDictionary<string, string> CreateNavigationDataWithPolicyNumber()
        {
            return new PolicyNumberNavigationData
            {
                PolicyNumber = _navigationData.PolicyNumber
            }.EncodeIntoDictionary();
        }
    }
}
