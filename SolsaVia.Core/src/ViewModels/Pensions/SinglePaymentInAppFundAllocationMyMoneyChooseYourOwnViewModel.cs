/*
 * Hosts the my-money choose-your-own fund allocation page around a child view model. It reads the
 * policy numbers from navigation data, reports the page state, and gives the child its continue
 * and need-help commands. ViewIsInitializing must run before SetUp, because SetUp builds the
 * need-help command from the numbers read there. While the view is alive, child user events are
 * mapped to analytics actions. Continuing navigates to the my-money submit page and carries both
 * policy numbers.
 */
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppFundAllocationMyMoneyChooseYourOwnViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }
        public ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel ChildViewModel { get; }

        //view model data
        private string _policyNumber;
        /// <summary>
        /// Both numbers are captured once in ViewIsInitializing and then reused by the need-help
        /// command and by ContinueTapped's onward navigation.
        /// </summary>
        private string _securePolicyNumber;

        private readonly ISinglePaymentCommandCreator _commandCreator;

        public SinglePaymentInAppFundAllocationMyMoneyChooseYourOwnViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentFundAllocationMyMoneyChooseYourOwnChildViewModel childViewModel,
            ISinglePaymentCommandCreator commandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationData.PolicyNumber;
            _securePolicyNumber = navigationData.SecurePolicyNumber;
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.AllocationMyMoneyPageTag, null);

            ExitCommand = _commandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.AllocationMyMoneyExitActionTag);
            // This handler is attached here and removed in ViewWillBeCleanedUp. A second
            // initialization without a cleanup in between would attach it twice, and each event
            // would then be reported twice.
            ChildViewModel.UserEvent += OnChildViewModelUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            // Detaching stops the child's event from holding a reference to this view model and
            // from reporting analytics for a page that has been cleaned up.
            ChildViewModel.UserEvent -= OnChildViewModelUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(ContinueTapped), _commandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.AllocationNeedHelpActionTag));
        }

        public void OnChildViewModelUserEvent(object sender, SinglePaymentFundAllocationEventArgs e)
        {
            // Each listed event type maps to exactly one analytics action. Types not listed fall
            // through the switch and are not reported.
            switch (e.Type)
            {
                case SinglePaymentFundAllocationEventType.CallUs:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationMyMoneyCallUsActionTag);
                    break;
                case SinglePaymentFundAllocationEventType.FundLevelCallUs:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationMyMoneyCashFundCallUsActionTag);
                    break;
                case SinglePaymentFundAllocationEventType.FundFactSheet:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationMyMoneyFundFactSheetActionTag);
                    break;
                case SinglePaymentFundAllocationEventType.FundInfoTapped:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationFundInformationTappedActionTag);
                    break;
                case SinglePaymentFundAllocationEventType.RiskLevelTapped:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationFundRiskLevelTappedActionTag);
                    break;
            }
        }

        private Task ContinueTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationNextActionTag);
            // A fresh navigation payload is built from the stored fields, so the submit page
            // receives the same two numbers this page was opened with.
            var parameters = new PolicyNumberNavigationData {PolicyNumber = _policyNumber, SecurePolicyNumber = _securePolicyNumber}.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<SinglePaymentSubmitMyMoneyViewModel>(parameters);

            return Task.CompletedTask;
        }
    }
}
