/*
 * Hosts the Unisure managed fund allocation page around a child view model. Initialization reports
 * the page state, creates a modal exit command and attaches a call-us analytics handler. SetUp
 * reads the policy numbers from the navigation context and gives the child a continue command and
 * a need-help command. SetUp must run before the user continues, because ContinueTapped uses the
 * fields it fills. Continuing navigates to the Unisure submit page.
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
    public class SinglePaymentInAppFundAllocationUnisureManagedViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }
        public ISinglePaymentFundAllocationUnisureManagedChildViewModel ChildViewModel { get; }

        //view model data
        private string _policyNumber;
        private string _securePolicyNumber;

        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;

        public SinglePaymentInAppFundAllocationUnisureManagedViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentFundAllocationUnisureManagedChildViewModel childViewModel,
            ISinglePaymentCommandCreator singlePaymentCommandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.AllocationPageTag, null);
            ExitCommand = _singlePaymentCommandCreator.CreateModalExitWithConfirmationCommand(SinglePaymentInAppTags.AllocationExitActionTag);
            // The handler is removed again in ViewWillBeCleanedUp, which keeps one subscription
            // per initialize and cleanup pair.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            // The context is read once into a local, so both fields come from the same context
            // object.
            var navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationData.PolicyNumber;
            _securePolicyNumber = navigationData.SecurePolicyNumber;
            ChildViewModel.SetUp(new NonMvvmCrossAsyncCommand<string>(ContinueTapped), _singlePaymentCommandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.AllocationNeedHelpActionTag));
        }

        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentFundAllocationEventArgs eventArgs)
        {
            // Only call-us is reported; any other child event has no effect here.
            if (eventArgs.Type == SinglePaymentFundAllocationEventType.CallUs)
            {
                AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationCallUsActionTag);
            }
        }

        /// <summary>
        /// Completes synchronously: navigation is requested and an already-completed task is
        /// returned, so the async command finishes at once.
        /// </summary>
        private Task ContinueTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationNextActionTag);
            // The payload carries the policy number that SetUp read.
            var parameters = new PolicyNumberNavigationData { PolicyNumber = _policyNumber }.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<SinglePaymentSubmitUnisureViewModel>(parameters);

            return Task.CompletedTask;
        }
    }
}
