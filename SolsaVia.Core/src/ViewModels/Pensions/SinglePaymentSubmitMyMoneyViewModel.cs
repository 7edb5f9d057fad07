/*
 * Drives the my-money single payment submit screen. It reports the page view and listens to the
 * child view model's UserEvent so that tax relief interactions are logged. In SetUp it gives the
 * child a continue command and a needs-help command built from the policy numbers in the
 * navigation context. Continue reports a user action and opens
 * SinglePaymentRequestSubmittedMyMoneyViewModel without navigation data, because that screen takes
 * its policy number from the stored session. The subscription made in ViewIsInitializing is
 * removed in ViewWillBeCleanedUp, so the child's events stop reaching this view model after
 * cleanup.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.Navigation;
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentSubmitMyMoneyViewModel : BaseSolsaViaViewModel
    {
        private readonly ISinglePaymentCommandCreator _commandCreator;
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentSubmitMyMoneyChildViewModel ChildViewModel { get; }

        public SinglePaymentSubmitMyMoneyViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentSubmitMyMoneyChildViewModel childViewModel,
            ISinglePaymentCommandCreator commandCreator)
            :base(analyticsTracker)
        {
            _commandCreator = commandCreator;
            ChildViewModel = childViewModel;
        }

        public override void ViewWillBeCleanedUp()
        {
            // Unsubscribes before base cleanup, mirroring the subscription added in
            // ViewIsInitializing.
            ChildViewModel.UserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyPageTag);
            ChildViewModel.UserEvent += ChildViewModel_OnUserEvent;
        }

        /// <summary>
        /// Requires PolicyNumberNavigationData in the navigation context, because both its
        /// PolicyNumber and SecurePolicyNumber are passed to the needs-help command. The exit
        /// command is also only available once this method has run.
        /// </summary>
        public void SetUp()
        {
            var navData = this.GetNavigationContext<PolicyNumberNavigationData>();
            ExitCommand = _commandCreator.CreateExitWithConfirmationCommand(StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyExitActionTag);

            ChildViewModel.SetUp(
                new NonMvvmCrossAsyncCommand<string>(ContinueTapped),
                _commandCreator.CreateNeedsHelpCommand(navData.PolicyNumber, navData.SecurePolicyNumber,
                    StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyNeedHelpActionTag));
        }

        /// <summary>
        /// The string argument supplied by the command is unused.
        /// </summary>
        private Task ContinueTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyNextActionTag);
            SimpleNavigator.NavigateTo<SinglePaymentRequestSubmittedMyMoneyViewModel>();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Only the two tax relief event types produce an analytics action; any other value falls
        /// through the switch and is ignored.
        /// </summary>
        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentSubmitEventType e)
        {
            switch (e)
            {
                case SinglePaymentSubmitEventType.TaxRelief:
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyTaxReliefActionTag);
                    break;
                case SinglePaymentSubmitEventType.TaxReliefUrl:
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitMyMoneyTaxReliefLearnMoreActionTag);
                    break;
            }
        }
    }
}
