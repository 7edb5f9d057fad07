/*
 * Runs the Unisure details step of the single-payment flow. It reports the page, turns child
 * events into analytics actions, builds a needs-help command from the policy numbers in the
 * navigation context, and on continue navigates to a choose-your-own or managed Unisure
 * fund-allocation page. Unlike the "my money" details page, it reads both numbers in SetUp rather
 * than at initialization, and its exit command is the modal one. ViewIsInitializing creates
 * ExitCommand and subscribes to the child, and ViewWillBeCleanedUp unsubscribes.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppDetailUnisureViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Both numbers are set only in SetUp. HandleContinue and the needs-help command read them,
        /// so SetUp must run before the child can trigger either.
        /// </summary>
        private string _policyNumber;
        private string _securePolicyNumber;
        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;
        private readonly ISinglePaymentInAppDetailResources _resources;
        private readonly ISinglePaymentDetailNavigationBehavior _navigationBehavior;

        public IAsyncCommand ExitCommand { get; private set; }

        /// <summary>
        /// Read from the injected resources on each access, not from the child view model.
        /// </summary>
        public string PageTitle => _resources.PageTitle;
        public ISinglePaymentInAppDetailUnisureChildViewModel ChildViewModel { get; }

        public SinglePaymentInAppDetailUnisureViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentInAppDetailUnisureChildViewModel childViewModel,
            ISinglePaymentCommandCreator singlePaymentCommandCreator,
            ISinglePaymentInAppDetailResources resources,
            ISinglePaymentDetailNavigationBehavior navigationBehavior) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
            _resources = resources;
            _navigationBehavior = navigationBehavior;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.DetailsPageTag);
            // The modal exit variant with confirmation is built here at initialization, so it
            // exists even before SetUp runs.
            ExitCommand = _singlePaymentCommandCreator.CreateModalExitWithConfirmationCommand(SinglePaymentInAppTags.DetailsExitActionTag);
            // This subscription pairs with the removal in ViewWillBeCleanedUp. Initializing again
            // without cleanup would report each event twice.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            // The navigation context is read once here, and both numbers are taken from the same
            // object.
            var navigationContext = this.GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationContext.PolicyNumber;
            _securePolicyNumber = navigationContext.SecurePolicyNumber;
            ChildViewModel.SetUp(
                new NonMvvmCrossAsyncCommand<string>(HandleContinue),
                _singlePaymentCommandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.DetailsNeedHelpActionTag));
        }

        /// <summary>
        /// Maps child events to the Unisure detail tags. MoneyLaundering, ResidentialStatusCallUs,
        /// UnemployedPaymentLink and any other event without a case are not reported here.
        /// </summary>
        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentDetailsEventType eventType)
        {
            switch (eventType)
            {
                case SinglePaymentDetailsEventType.AntiFinancialCrimeChecks:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsAntiFinancialCrimeChecksActionTag);
                    break;
                case SinglePaymentDetailsEventType.ResidentialStatus:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsResidentialStatusActionTag);
                    break;
                case SinglePaymentDetailsEventType.EmploymentStatus:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsEmploymentStatusActionTag);
                    break;
                case SinglePaymentDetailsEventType.FundSource:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsFundSourceActionTag);
                    break;
                case SinglePaymentDetailsEventType.TaxRelief:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsTaxReliefActionTag);
                    break;
                case SinglePaymentDetailsEventType.TaxReliefLink:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsTaxReliefLinkActionTag);
                    break;
                case SinglePaymentDetailsEventType.CompanyAccount:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsCompanyAccountActionTag);
                    break;
                case SinglePaymentDetailsEventType.UnemployedCallUs:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsUnemployedCallUsActionTag);
                    break;
                case SinglePaymentDetailsEventType.CallUsOutsideUk:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsCallUsOutsideUkActionTag);
                    break;
            }
        }

        /// <summary>
        /// Reports the next tag before choosing a destination, so the tag is sent even when no
        /// navigation follows.
        /// </summary>
        private Task HandleContinue(string _)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsNextActionTag);
            // The navigation data is built with only the policy number set, so SecurePolicyNumber
            // is left unset in what the next page receives.
            var singlePaymentNavigationData = new PolicyNumberNavigationData()
        {
            PolicyNumber = _policyNumber
        }.EncodeIntoDictionary();
        
            // The destination choice mirrors the "my money" page: ChooseYourOwn and Managed each
            // go to their Unisure fund-allocation page, and any other value leaves the user on
            // this page.
            switch (_navigationBehavior.GetFundAllocationNavigationDestination())
            {
                case FundAllocationNavigationDestination.ChooseYourOwn:
                    SimpleNavigator.NavigateTo<SinglePaymentInAppFundAllocationUnisureChooseYourOwnViewModel>(singlePaymentNavigationData);
                    break;
                case FundAllocationNavigationDestination.Managed:
                    SimpleNavigator.NavigateTo<SinglePaymentInAppFundAllocationUnisureManagedViewModel>(singlePaymentNavigationData);
                    break;
            }

            return Task.CompletedTask;
        }
    }
}
