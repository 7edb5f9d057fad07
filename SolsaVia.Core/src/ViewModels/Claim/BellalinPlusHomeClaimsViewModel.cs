/*
 * Offers a single call action for home claims and reports an analytics page tag when the view
 * initialises. Tapping Call reports a user-action tag and then hands the claims phone number to
 * the confirmation dialer.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Claim
{
    public class BellalinPlusHomeClaimsViewModel : BaseSolsaViaViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;

        /// <summary>
        /// Each read of this property builds a new command instance, so a binding that reads it
        /// twice holds two separate commands.
        /// </summary>
        public IAsyncCommand CallCommand => new NonMvvmCrossAsyncCommand(DoCallCommand);

        public BellalinPlusHomeClaimsViewModel(IAnalyticsTracker analyticsTracker, IConfirmationDialer confirmationDialer) : base(analyticsTracker)
        {
            _confirmationDialer = confirmationDialer;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The page tag is reported after the base initialisation has run.
            AnalyticsTracker.ReportAppState(ClaimTags.BellalinPlusHomeClaimsPageTag);
        }

        private Task DoCallCommand()
        {
            AnalyticsTracker.ReportUserAction(ClaimTags.BellalinPlusHomeClaimsCallActionTag);
            // The dialer receives a fixed number from the string resources. The command finishes
            // at once and does not wait for the call.
            _confirmationDialer.Dial(new ConfirmationDialerCallModel {PhoneNumber = PhoneNumberStrings.BellalinPlusHomeClaimsNumber});
            return Task.CompletedTask;
        }
    }
}
