/*
 * Shows the confirmation screen that follows a single payment request. On initialisation it
 * reports the page view and builds the exit command. SetUp hands the child view model a done
 * command. When done is tapped, the stored SinglePaymentSession is read and then removed from the
 * repository, and the app returns to the pension screen for that session's secure policy number.
 * SetUp must run before the child can raise done, and a session must already be stored by then.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using System.Collections.Generic;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentRequestSubmittedMyMoneyViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Holds the single payment session that other single payment view models also read; this
        /// screen is where the entry is cleared.
        /// </summary>
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly ISinglePaymentCommandCreator _commandCreator;
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentRequestSubmittedMyMoneyChildViewModel ChildViewModel { get; }

        public SinglePaymentRequestSubmittedMyMoneyViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentRequestSubmittedMyMoneyChildViewModel childViewModel,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository,
            ISinglePaymentCommandCreator commandCreator)
            : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _sessionRepository = sessionRepository;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.SinglePaymentInAppTags.RequestSubmittedMyMoneyPageTag);
            ExitCommand = _commandCreator.CreateExitWithConfirmationCommand(StringResources.Analytics.SinglePaymentInAppTags.RequestSubmittedMyMoneyExitActionTag);
        }

        /// <summary>
        /// The string the command passes in is ignored by DoneTapped.
        /// </summary>
        public void SetUp() => ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(DoneTapped));

        private Task DoneTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.RequestSubmittedMyMoneyDoneActionTag);

            // The session is read before it is removed because its product's secure policy number
            // is still needed for navigation once the repository entry is gone. The dereference
            // below requires both the session and its PensionProduct to be present.
            var session = _sessionRepository.Get<SinglePaymentSession>();
            _sessionRepository.Remove<SinglePaymentSession>();

            // Only the secure policy number is sent as navigation data, encoded into a dictionary.
            SimpleNavigator.NavigateBackToOrNew<PensionViewModel>(new PolicyNumberNavigationData { PolicyNumber = session.PensionProduct.SecurePolicyNumber }.EncodeIntoDictionary());

            return Task.CompletedTask;
        }
    }
}
