/*
 * Backs the response claims screen with two call commands, one for the claims number and one for
 * the national gas emergency number. Both commands go through AttemptCallWithUserAction, which
 * reports the command's analytics tag and then has the confirmation dialer call the number. The
 * page's app-state tag is reported after base view initialization, and the tracker is reached
 * through the base class's AnalyticsTracker property.
 */
namespace SolsaVia.Core.ViewModels.Claim
{
    using System.Threading.Tasks;
    using Bellalin.Mobile.Application.Support;
    using Bellalin.Mobile.Application.Support.Analytics;
    using Bellalin.Mobile.Application.Support.Async.Command;
    using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
    using SolsaVia.Core.StringResources;
    using SolsaVia.Core.StringResources.Analytics;
    
    public class ResponseClaimsViewModel : BaseSolsaViaViewModel
    {
        #region Public properties
        
        /// <summary>
        /// A new command object is created on every read of these properties.
        /// </summary>
        public IAsyncCommand ClaimsNumberCommand => new NonMvvmCrossAsyncCommand(DoCallClaimsNumber);
        public IAsyncCommand GasEmergencyNumberCommand => new NonMvvmCrossAsyncCommand(DoCallGasEmergencyNumber);

        #endregion
        
        #region Private fields
        
        private readonly IConfirmationDialer _confirmationDialer;

        #endregion

        #region Constructors

        public ResponseClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer)
            : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
        }

        #endregion
        
        #region Lifecycle

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(ClaimTags.ResponseClaimsPageTag);
        }
        
        #endregion

        #region Commands

        private Task DoCallClaimsNumber()
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.ResponseClaimsNumber, ClaimTags.ResponseClaimsNumberCallActionTag);
        }

        /// <summary>
        /// Uses the same path as the claims number command, with its own number and tag.
        /// </summary>
        private Task DoCallGasEmergencyNumber()
        {
            return AttemptCallWithUserAction(PhoneNumberStrings.ResponseNationalGasEmergencyServiceNumber, ClaimTags.ResponseClaimsGasEmergencyNumberCallActionTag);
        }
        
        /// <summary>
        /// The tag is recorded before Dial is called. The returned task is already complete, so the
        /// command does not wait for the dialer.
        /// </summary>
        private Task AttemptCallWithUserAction(string phoneNumber, string analyticsActionTag)
        {
            AnalyticsTracker.ReportUserAction(analyticsActionTag);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = phoneNumber });
            return Task.CompletedTask;
        }

        #endregion
    }
}
