/*
 * Backs the motor claims screen with three commands. Glass-only claims draw a random percentage
 * and open one of two external claim URLs depending on it. Other claims ask the policy web journey
 * behavior for a URI and open it only if one comes back. Call reports an action tag and dials the
 * motor claims number through the confirmation dialer. The analytics tracker is passed to the base
 * class and used through its AnalyticsTracker property.
 */
namespace SolsaVia.Core.ViewModels.Claim
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Bellalin.Mobile.Application.Support;
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.Components.UriInvocation;
    using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
    using SolsaVia.Core.Behaviors.Web;
    using SolsaVia.Core.StringResources;
    using SolsaVia.Core.StringResources.Analytics;
    using SolsaVia.Core.StringResources.Claims;
    
    public class MotorClaimsViewModel : BaseSolsaViaViewModel
    {
        #region Public properties
        
        /// <summary>
        /// Each read of these properties creates a new command object, so a binding that reads a
        /// property twice gets two separate instances.
        /// </summary>
        public ICommand GlassOnlyClaimsCommand => new NonMvvmCrossCommand(DoGlassOnlyClaimsCommand);
        public IAsyncCommand OtherClaimsCommand => new NonMvvmCrossAsyncCommand(DoOtherClaimsCommand);
        public IAsyncCommand CallCommand => new NonMvvmCrossAsyncCommand(DoCallCommand);

        #endregion

        #region Private fields
        
        /// <summary>
        /// The lower and upper bounds handed to the random generator when picking a glass claim
        /// route.
        /// </summary>
        private const int PercentageMin = 1;
        private const int PercentageMax = 100;
        /// <summary>
        /// Any draw at or below this value goes to the national windscreen route, and any higher
        /// draw goes to the auto windscreen route.
        /// </summary>
        private const int PercentageChange = 80;
        private readonly IUriComponent _uriComponent;
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IPolicyWebJourneyBehavior _policyWebJourneyBehavior;
        private readonly IPercentageRandomGenerator _percentageRandomGenerator;

        #endregion

        #region Constructors

        public MotorClaimsViewModel(IAnalyticsTracker analyticsTracker, IUriComponent uriComponent, IConfirmationDialer confirmationDialer,
            IPolicyWebJourneyBehavior policyWebJourneyBehavior, IPercentageRandomGenerator percentageRandomGenerator)
            : base(analyticsTracker)
        {
            _uriComponent = uriComponent;
            _confirmationDialer = confirmationDialer;
            _policyWebJourneyBehavior = policyWebJourneyBehavior;
            _percentageRandomGenerator = percentageRandomGenerator;
        }

        #endregion
        
        #region Lifecycle

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ClaimTags.MotorClaimsPageTag);
        }

        #endregion
        
        #region Commands

        private void DoGlassOnlyClaimsCommand()
        {
            int percentage = _percentageRandomGenerator.GetRandomNumber(PercentageMin, PercentageMax);
            
            // For example, a draw of 80 opens the national windscreen URL and a draw of 81 opens
            // the auto windscreen URL. In both branches the action tag is reported before the
            // browser is invoked.
            if (percentage <= PercentageChange)
            {
                AnalyticsTracker.ReportUserAction(ClaimTags.BellalinPlusMotorClaimsNationalWindscreenGlassOnlyActionTag);
                _uriComponent.InvokeUriExternally(new Uri(ClaimPaths.MotorGlassNationalWindscreenClaimUrl));
            }
            else
            {
                AnalyticsTracker.ReportUserAction(ClaimTags.BellalinPlusMotorClaimsAutoWindscreenGlassOnlyActionTag);
                _uriComponent.InvokeUriExternally(new Uri(ClaimPaths.MotorGlassAutoWindscreenClaimUrl));
            }
        }

        private async Task DoOtherClaimsCommand()
        {
            // A null result means there is no journey to open, and the command then does nothing:
            // no analytics and no navigation.
            Uri policyClaimUri = await _policyWebJourneyBehavior.GenerateMotorPolicyClaimJourney();

            if (policyClaimUri != null)
            {
                AnalyticsTracker.ReportUserAction(ClaimTags.MotorClaimsOtherActionTag);
                _uriComponent.InvokeUriExternally(new Uri(policyClaimUri.AbsoluteUri));
            }
        }

        /// <summary>
        /// Reports the call action and then dials. The returned task is already complete.
        /// </summary>
        private Task DoCallCommand()
        {
            AnalyticsTracker.ReportUserAction(ClaimTags.MotorClaimsCallActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = PhoneNumberStrings.MotorClaimsNumber });
            return Task.CompletedTask;
        }

        #endregion
    }
}
