/*
 * Runs the Unisure single payment submit step. It reports the page view, logs tax relief events
 * raised by the child view model, and in SetUp wires the child's continue and needs-help commands.
 * SetUp reads the policy numbers from the navigation context and keeps the plain policy number in
 * a field for ContinueTapped. On continue, the payment method stored in the shared
 * SinglePaymentSession chooses the next screen. BACS leads to the BACS pay screen, which is given
 * the policy number; any other method leads to the card pay screen, which gets no navigation data.
 */
using System.Threading.Tasks;
using Analytics = SolsaVia.Core.StringResources.Analytics;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.Navigation;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentSubmitUnisureViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Assigned only in SetUp, so ContinueTapped depends on SetUp having run first; otherwise
        /// the BACS screen is sent a null policy number.
        /// </summary>
        private string _policyNumber;

        private readonly ISinglePaymentCommandCreator _commandCreator;
        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentSubmitUnisureChildViewModel ChildViewModel { get; }

        public SinglePaymentSubmitUnisureViewModel(IAnalyticsTracker analyticsTracker,
            ISinglePaymentSubmitUnisureChildViewModel childViewModel,
            ISinglePaymentCommandCreator commandCreator,
            ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(analyticsTracker)
        {
            _commandCreator = commandCreator;
            ChildViewModel = childViewModel;
            _sessionRepository = sessionRepository;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(StringResources.Analytics.SinglePaymentInAppTags.SubmitPageTag);
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            // Removes the handler added in ViewIsInitializing so the child's event no longer calls
            // into this view model after cleanup.
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            var navData = this.GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navData.PolicyNumber;
            // Unlike the my-money screens, this uses the modal variant of the
            // exit-with-confirmation command.
            ExitCommand = _commandCreator.CreateModalExitWithConfirmationCommand(StringResources.Analytics.SinglePaymentInAppTags.SubmitExitActionTag);

            ChildViewModel.SetUp(
                new NonMvvmCrossAsyncCommand(ContinueTapped),
                _commandCreator.CreateNeedsHelpCommand(_policyNumber, navData.SecurePolicyNumber, StringResources.Analytics.SinglePaymentInAppTags.SubmitNeedHelpActionTag));
        }

        /// <summary>
        /// Only TaxRelief and TaxReliefUrl are reported, using the Unisure-specific tags; other
        /// event values are ignored.
        /// </summary>
        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentSubmitEventType e)
        {
            switch (e)
            {
                case SinglePaymentSubmitEventType.TaxRelief:
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitTaxReliefActionTag);
                    break;
                case SinglePaymentSubmitEventType.TaxReliefUrl:
                    AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitTaxReliefLearnMoreActionTag);
                    break;
            }
        }

        private Task ContinueTapped()
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.SinglePaymentInAppTags.SubmitPaymentUnisureNextActionTag);

            // A session must already be stored. Its PaymentMethod selects the branch: BACS sends
            // PolicyNumberNavigationData holding _policyNumber to the BACS screen, while any other
            // value opens the card screen.
            var session = _sessionRepository.Get<SinglePaymentSession>();

            if (session.PaymentMethod == PaymentMethod.BACS)
                SimpleNavigator.NavigateTo<SinglePaymentBacsPayUnisureViewModel>(new PolicyNumberNavigationData { PolicyNumber = _policyNumber }.EncodeIntoDictionary());
            else
                SimpleNavigator.NavigateTo<SinglePaymentCardPayUnisureViewModel>();

            return Task.CompletedTask;
        }
    }
}
