/*
 * Hosts the my-money managed fund allocation page around a child view model, and reports the page
 * state and creates the exit command on initialization. This page reads the policy numbers inside
 * SetUp, so SetUp must be called before the child's continue command fires; otherwise
 * ContinueTapped would forward unset numbers. Only the child's call-us event is reported.
 * Continuing leads to the my-money submit page with both numbers.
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
    public class SinglePaymentInAppFundAllocationMyMoneyManagedViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }
        public ISinglePaymentFundAllocationMyMoneyManagedChildViewModel ChildViewModel { get; }

        //view model data
        private string _policyNumber;

        private string _securePolicyNumber;

        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;

        public SinglePaymentInAppFundAllocationMyMoneyManagedViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentFundAllocationMyMoneyManagedChildViewModel childViewModel,
            ISinglePaymentCommandCreator singlePaymentCommandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.AllocationMyMoneyPageTag, null);

            ExitCommand = _singlePaymentCommandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.AllocationMyMoneyExitActionTag);
            // This is paired with the removal in ViewWillBeCleanedUp, so the child stops calling
            // into this view model once the page is torn down.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            // Reading the numbers here means each SetUp call refreshes both fields from the
            // current navigation context before the need-help command is built from them.
            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationData.PolicyNumber;
            _securePolicyNumber = navigationData.SecurePolicyNumber;
            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(ContinueTapped),_singlePaymentCommandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.AllocationNeedHelpActionTag));
        }

        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentFundAllocationEventArgs eventArgs)
        {
            // Every other event type raised by the child is ignored.
            if (eventArgs.Type == SinglePaymentFundAllocationEventType.CallUs)
            {
                AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationMyMoneyCallUsActionTag);
            }
        }

        private Task ContinueTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationNextActionTag);
            // Both stored numbers are re-encoded, so the submit page opens with the same policy as
            // this one.
            var parameters = new PolicyNumberNavigationData { PolicyNumber = _policyNumber, SecurePolicyNumber = _securePolicyNumber }.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<SinglePaymentSubmitMyMoneyViewModel>(parameters);

            return Task.CompletedTask;
        }
    }
}
