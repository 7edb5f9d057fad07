/*
 * Hosts the Unisure choose-your-own fund allocation page, which shows allocations through a child
 * view model and lets the user go to an edit page and come back. ViewIsInitializing reads the
 * policy numbers and must run before SetUp. SetUp builds the continue, need-help and edit commands
 * plus the tooltip action tags, and passes them all to the child. The _isEditing flag links
 * EditTapped and ViewIsAppearing, so allocations are reloaded only after a return from editing.
 * Continuing goes to the Unisure submit page.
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
    public class SinglePaymentInAppFundAllocationUnisureChooseYourOwnViewModel : BaseSolsaViaViewModel
    {
        public IAsyncCommand ExitCommand { get; private set; }
        public ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel ChildViewModel { get; }

        //view model data
        private string _policyNumber;
        private string _securePolicyNumber;
        /// <summary>
        /// EditTapped sets this flag and ViewIsAppearing clears it; it tells ViewIsAppearing that
        /// the page is reappearing after the edit page.
        /// </summary>
        private bool _isEditing;

        private readonly ISinglePaymentCommandCreator _commandCreator;

        public SinglePaymentInAppFundAllocationUnisureChooseYourOwnViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel childViewModel,
            ISinglePaymentCommandCreator commandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _commandCreator = commandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _policyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            _securePolicyNumber = GetNavigationContext<PolicyNumberNavigationData>().SecurePolicyNumber;
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.AllocationPageTag, null);

            // This page uses the modal exit variant with the general allocation exit tag, unlike
            // the my-money pages.
            ExitCommand = _commandCreator.CreateModalExitWithConfirmationCommand(SinglePaymentInAppTags.AllocationExitActionTag);
            ChildViewModel.UserEvent += OnChildViewModelUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.UserEvent -= OnChildViewModelUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            // Example: on the first appearance _isEditing is false, so the method returns at once.
            // After EditTapped sets the flag and the edit page is closed, this method runs again,
            // clears the flag and reloads the allocations once.
            if (!_isEditing)
            {
                return;
            }

            // The flag is cleared before the reload, so later appearances with no edit in between
            // skip the refresh.
            _isEditing = false;
            ChildViewModel.UpdateFundAllocations();
        }

        public void SetUp()
        {
            // The four arguments are built fresh on each call, and the need-help command captures
            // the policy numbers as they are at that moment.
            ChildViewModel.SetUp(CreateContinueCommand(), CreateNeedHelpCommand(), CreateEditCommand(), CreateFundAllocationElementActionTags());
        }

        private IAsyncCommand<string> CreateContinueCommand()
        {
            return new NonMvvmCrossAsyncCommand<string>(ContinueTapped);
        }

        private IAsyncCommand<string> CreateNeedHelpCommand()
        {
            return _commandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.AllocationNeedHelpActionTag);
        }

        private IAsyncCommand CreateEditCommand()
        {
            return new NonMvvmCrossAsyncCommand(EditTapped);
        }

        private FundAllocationElementActionTags CreateFundAllocationElementActionTags()
        {
            // These seven tags, in the order the FundAllocationElementActionTags constructor takes
            // them, label the tooltip, factsheet, FAQ and fund-info taps.
            return new FundAllocationElementActionTags(SinglePaymentInAppTags.AllocationUnitsHeldTooltipTappedActionTag, SinglePaymentInAppTags.AllocationUnitPriceTooltipTappedActionTag,
                SinglePaymentInAppTags.AllocationAllocationTooltipTappedActionTag, SinglePaymentInAppTags.AllocationFundRiskLevelTooltipTappedActionTag,
                SinglePaymentInAppTags.AllocationSeeFundFactsheetTappedActionTag, SinglePaymentInAppTags.AllocationFaqTappedActionTag, SinglePaymentInAppTags.AllocationShowFundInfoTappedActionTag);
        }

        private void OnChildViewModelUserEvent(object sender, SinglePaymentFundAllocationEventArgs e)
        {
            switch (e.Type)
            {
                case SinglePaymentFundAllocationEventType.CallUs:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationCallUsActionTag);
                    break;
            }
        }

        private Task EditTapped()
        {
            // The flag is set before navigating, so it is already true when this page later
            // reappears.
            _isEditing = true;
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.EditFundAllocationActionTag);
            // No parameters are passed, so the edit page gets no policy number from here.
            SimpleNavigator.NavigateTo<SinglePaymentInAppEditFundAllocationUnisureViewModel>(null);
            return Task.CompletedTask;
        }

        private Task ContinueTapped(string a)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationNextActionTag);
            var parameters = new PolicyNumberNavigationData
            {
                PolicyNumber = _policyNumber
            }.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<SinglePaymentSubmitUnisureViewModel>(parameters);

            return Task.CompletedTask;
        }
    }
}
