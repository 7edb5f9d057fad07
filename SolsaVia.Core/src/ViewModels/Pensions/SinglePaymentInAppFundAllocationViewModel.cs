/*
 * Drives the fund allocation step, which is step 2 of the progress indicator. An allocation
 * operation builds and holds the page's content, and this view model only exposes it.
 * ViewIsInitializing stores the navigation data, reports the page and creates the exit command and
 * the progress indicator. ViewIsVisible then builds an operation model with analytics tags and
 * commands and initializes the operation with it. Next navigates to the in-app submit page with
 * both policy numbers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppFundAllocationViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// This value is passed to the progress element creator to mark this page as the second
        /// step.
        /// </summary>
        private const int CurrentStep = 2;

        // view model data
        private ElementProgressIndicatorViewModel _progressIndicatorViewModel;
        /// <summary>
        /// The whole object is kept because ViewIsVisible and PerformNext both read the two policy
        /// numbers from it. It stays unset until ViewIsInitializing runs, so it must be stored
        /// before either method is used.
        /// </summary>
        private PolicyNumberNavigationData _navigationData;

        private readonly ISinglePaymentInAppFundAllocationOperation _singlePaymentInAppFundAllocationOperation;
        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;
        private readonly ISinglePaymentProgressElementCreator _singlePaymentProgressElementCreator;

        public IAsyncCommand ExitCommand { get; private set; }

        public ElementProgressIndicatorViewModel ProgressIndicatorViewModel
        {
            get => _progressIndicatorViewModel;
            // SetProperty raises change notification, so a bound view picks up the indicator
            // created during initialization.
            private set => SetProperty(ref _progressIndicatorViewModel, value);
        }

        /// <summary>
        /// These pass-through properties read the operation on every get, so they show whatever the
        /// operation holds at the time they are read.
        /// </summary>
        public ElementImageViewModel HeaderImageViewModel => _singlePaymentInAppFundAllocationOperation.HeaderImageViewModel;

        public ElementTextViewModel HeaderViewModel => _singlePaymentInAppFundAllocationOperation.HeaderViewModel;

        public ElementTextViewModel AllocationPreferenceViewModel => _singlePaymentInAppFundAllocationOperation.AllocationPreferenceViewModel;

        public ElementPrioritizedTitleValueViewModel FundAllocationViewModel => _singlePaymentInAppFundAllocationOperation.FundAllocationViewModel;

        public ElementTextViewModel AllocationInformationViewModel => _singlePaymentInAppFundAllocationOperation.AllocationInformationViewModel;

        public IList<ElementExpandableViewModel> FundAllocationElements => _singlePaymentInAppFundAllocationOperation.FundAllocationElements;

        public ElementLinksViewModel ChangeApproachViewModel => _singlePaymentInAppFundAllocationOperation.ChangeApproachViewModel;

        public ElementTextViewModel DisclaimerViewModel => _singlePaymentInAppFundAllocationOperation.DisclaimerViewModel;

        public ElementActionViewModel NextActionViewModel => _singlePaymentInAppFundAllocationOperation.NextActionViewModel;

        public ElementActionViewModel NeedHelpActionViewModel => _singlePaymentInAppFundAllocationOperation.NeedHelpActionViewModel;

        public SinglePaymentInAppFundAllocationViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentInAppFundAllocationOperation singlePaymentInAppFundAllocationOperation,
            ISinglePaymentCommandCreator singlePaymentCommandCreator,
            ISinglePaymentProgressElementCreator singlePaymentProgressElementCreator) : base(analyticsTracker)
        {
            _singlePaymentInAppFundAllocationOperation = singlePaymentInAppFundAllocationOperation;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
            _singlePaymentProgressElementCreator = singlePaymentProgressElementCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();

            _navigationData = GetNavigationContext<PolicyNumberNavigationData>();
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.AllocationPageTag, null);

            ExitCommand = _singlePaymentCommandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.AllocationExitActionTag);
            ProgressIndicatorViewModel = _singlePaymentProgressElementCreator.CreateProgressIndicatorViewModel(CurrentStep);
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            
            // The model is rebuilt and the operation initialized again each time the view becomes
            // visible, with new command instances each time.
            var model = new SinglePaymentInAppFundAllocationOperationModel
            {
                ActionTags = new FundAllocationElementActionTags(SinglePaymentInAppTags.AllocationUnitsHeldTooltipTappedActionTag, SinglePaymentInAppTags.AllocationUnitPriceTooltipTappedActionTag,
                    SinglePaymentInAppTags.AllocationAllocationTooltipTappedActionTag, SinglePaymentInAppTags.AllocationFundRiskLevelTooltipTappedActionTag,
                    SinglePaymentInAppTags.AllocationSeeFundFactsheetTappedActionTag, SinglePaymentInAppTags.AllocationFaqTappedActionTag),
                NextCommand = new NonMvvmCrossAsyncCommand<string>(PerformNext),
                NeedHelpCommand = _singlePaymentCommandCreator.CreateNeedsHelpCommand(_navigationData.PolicyNumber, _navigationData.SecurePolicyNumber, SinglePaymentInAppTags.AllocationNeedHelpActionTag),
                CallUsCommand  = _singlePaymentCommandCreator.CreateCallUsCommand(SinglePaymentInAppTags.AllocationCallUsActionTag),
                EditFundAllocationCommand = _singlePaymentCommandCreator.CreateEditFundAllocationCommand(SinglePaymentInAppTags.EditFundAllocationActionTag)
            };

            // This hands the commands and tags to the operation that backs every element property
            // above.
            _singlePaymentInAppFundAllocationOperation.Initialize(model);
        }

        private Task PerformNext(string a)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.AllocationNextActionTag);
            // A new payload copies both numbers from the stored navigation data, so the submit
            // page receives the same policy this step was opened with.
            var parameters = new PolicyNumberNavigationData
            {
                PolicyNumber = _navigationData.PolicyNumber, 
                SecurePolicyNumber = _navigationData.SecurePolicyNumber
            }.EncodeIntoDictionary();
            SimpleNavigator.NavigateTo<SinglePaymentInAppSubmitViewModel>(parameters);

            return Task.CompletedTask;
        }
    }
}
