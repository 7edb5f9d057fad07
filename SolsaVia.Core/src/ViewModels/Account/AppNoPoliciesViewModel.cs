/*
 * Backs a screen that offers a help phone number. On initialization it reports the page to
 * analytics as an app state. Its contact text is built from a resource format string and a
 * resource number. Its phone command logs the tap and then asks the confirmation dialer to call
 * that same number.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources.Authentication;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;
using SolsaVia.Core.StringResources.Analytics;
using AuthenticationStringResources = Bellalin.Mobile.ViewModels.Resources.Authentication.AuthenticationStringResources;

namespace SolsaVia.Core.ViewModels.Account
{
    public class AppNoPoliciesViewModel : BaseViewModel
    {
        private readonly IConfirmationDialer _confirmationDialer;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly INoPoliciesResources _noPoliciesResources;

        /// <summary>
        /// Each read of this property creates a new command instance, so a binding that reads it
        /// twice gets two different objects.
        /// </summary>
        public IAsyncCommand PhoneNumberCommand => new NonMvvmCrossAsyncCommand(PhoneNumberTapped);

        /// <summary>
        /// The number is inserted into the format string on every read; nothing is cached.
        /// </summary>
        public string ContactUsText => string.Format(_noPoliciesResources.NoPoliciesContactUsFormat, _noPoliciesResources.NoPoliciesNumber);

        public AppNoPoliciesViewModel(IConfirmationDialer confirmationDialer, IAnalyticsTracker analyticsTracker,
            INoPoliciesResources noPoliciesResources)
        {
            _confirmationDialer = confirmationDialer;
            _analyticsTracker = analyticsTracker;
            _noPoliciesResources = noPoliciesResources;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            _analyticsTracker.ReportAppState(AccountTags.NoPoliciesPageTag, null);
        }

        /// <summary>
        /// Runs synchronously: the tap is tracked before the dial request, and a completed task is
        /// returned only to fit the async command signature.
        /// </summary>
        private Task PhoneNumberTapped()
        {
            _analyticsTracker.ReportUserAction(AccountTags.NoPoliciesHelpNumberTappedTag, null);

            _confirmationDialer.Dial(new ConfirmationDialerCallModel
            {
                PhoneNumber = _noPoliciesResources.NoPoliciesNumber
            });

            return Task.CompletedTask;
        }
    }
}
