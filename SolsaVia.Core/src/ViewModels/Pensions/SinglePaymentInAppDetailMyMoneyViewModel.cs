/*
 * Runs the "my money" details step of the single-payment flow. It takes the policy number and
 * secure policy number from the navigation context, reports the page and each child event as
 * analytics, and on continue forwards both numbers to one of two fund-allocation pages chosen by a
 * navigation behavior. ViewIsInitializing creates ExitCommand, captures both numbers and
 * subscribes to the child's events. SetUp re-reads only the policy number, so the secure number it
 * gives the needs-help command is the one captured at initialization. ViewWillBeCleanedUp removes
 * the subscription.
 */
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Pensions;
using SolsaVia.Core.Commands.Pensions;
using SolsaVia.Core.StringResources.Analytics;

namespace SolsaVia.Core.ViewModels.Pensions
{
    public class SinglePaymentInAppDetailMyMoneyViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Both numbers are first captured in ViewIsInitializing. If SetUp ran before it,
        /// _securePolicyNumber would still be null when the needs-help command is built.
        /// </summary>
        private string _policyNumber;
        private string _securePolicyNumber;
        private readonly ISinglePaymentDetailNavigationBehavior _navigationBehavior;
        private readonly ISinglePaymentCommandCreator _singlePaymentCommandCreator;

        /// <summary>
        /// Created in ViewIsInitializing rather than SetUp, so it is available as soon as the view
        /// initializes.
        /// </summary>
        public IAsyncCommand ExitCommand { get; private set; }

        public ISinglePaymentDetailsMyMoneyChildViewModel ChildViewModel { get; }

        public SinglePaymentInAppDetailMyMoneyViewModel(
            IAnalyticsTracker analyticsTracker,
            ISinglePaymentDetailsMyMoneyChildViewModel childViewModel,
            ISinglePaymentDetailNavigationBehavior navigationBehavior,
            ISinglePaymentCommandCreator singlePaymentCommandCreator) : base(analyticsTracker)
        {
            ChildViewModel = childViewModel;
            _navigationBehavior = navigationBehavior;
            _singlePaymentCommandCreator = singlePaymentCommandCreator;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            var navigationContext = this.GetNavigationContext<PolicyNumberNavigationData>();
            _policyNumber = navigationContext.PolicyNumber;
            _securePolicyNumber = navigationContext.SecurePolicyNumber;
            AnalyticsTracker.ReportAppState(SinglePaymentInAppTags.DetailsMyMoneyPageTag);
            ExitCommand = _singlePaymentCommandCreator.CreateExitWithConfirmationCommand(SinglePaymentInAppTags.DetailsMyMoneyExitActionTag);
            // This subscription pairs with the removal in ViewWillBeCleanedUp. A second
            // initialization without cleanup would add the handler again and report every action
            // twice.
            ChildViewModel.OnUserEvent += ChildViewModel_OnUserEvent;
        }

        public override void ViewWillBeCleanedUp()
        {
            ChildViewModel.OnUserEvent -= ChildViewModel_OnUserEvent;
            base.ViewWillBeCleanedUp();
        }

        public void SetUp()
        {
            // Only the policy number is refreshed here; _securePolicyNumber keeps the value read
            // during initialization.
            _policyNumber = this.GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            ChildViewModel.SetUp(
                new NonMvvmCrossAsyncCommand<string>(HandleContinue),
                _singlePaymentCommandCreator.CreateNeedsHelpCommand(_policyNumber, _securePolicyNumber, SinglePaymentInAppTags.DetailsNeedHelpActionTag));
        }

        /// <summary>
        /// Translates each child event into its "my money" analytics tag. Events without a case,
        /// such as AntiFinancialCrimeChecks, which the Unisure details page does report, are
        /// dropped here without a report.
        /// </summary>
        private void ChildViewModel_OnUserEvent(object sender, SinglePaymentDetailsEventType e)
        {
            switch (e)
            {
                case SinglePaymentDetailsEventType.MoneyLaundering:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyMoneyLaunderingActionTag);
                    break;
                case SinglePaymentDetailsEventType.ResidentialStatus:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyResidentialStatusActionTag);
                    break;

                case SinglePaymentDetailsEventType.ResidentialStatusCallUs:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyResidentialStatusCallActionTag);
                    break;
                case SinglePaymentDetailsEventType.EmploymentStatus:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyEmploymentStatusActionTag);
                    break;
                case SinglePaymentDetailsEventType.FundSource:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyFundSourceActionTag);
                    break;
                case SinglePaymentDetailsEventType.TaxRelief:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyTaxReliefActionTag);
                    break;
                case SinglePaymentDetailsEventType.TaxReliefLink:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyTaxReliefLinkActionTag);
                    break;
                case SinglePaymentDetailsEventType.CompanyAccount:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyCompanyAccountActionTag);
                    break;
                case SinglePaymentDetailsEventType.UnemployedPaymentLink:
                    AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsUnemployedPaymentDescriptionActionClicked);
                    break;
            }
        }

        /// <summary>
        /// Reports the continue tag and then builds navigation data carrying both policy numbers.
        /// </summary>
        private Task HandleContinue(string _)
        {
            AnalyticsTracker.ReportUserAction(SinglePaymentInAppTags.DetailsMyMoneyContinueActionTag);

            var singlePaymentNavigationData = new PolicyNumberNavigationData() { PolicyNumber = _policyNumber, SecurePolicyNumber = _securePolicyNumber }
                .EncodeIntoDictionary();

            // The behavior picks the next page: ChooseYourOwn leads to the "my money"
            // choose-your-own allocation page and Managed leads to the managed one. Any other
            // destination value matches no case, so the user stays on this page even though the
            // continue tag was already reported.
            switch (_navigationBehavior.GetFundAllocationNavigationDestination())
            {
                case FundAllocationNavigationDestination.ChooseYourOwn:
                    SimpleNavigator.NavigateTo<SinglePaymentInAppFundAllocationMyMoneyChooseYourOwnViewModel>(singlePaymentNavigationData);
                    break;
                case FundAllocationNavigationDestination.Managed:
                    SimpleNavigator.NavigateTo<SinglePaymentInAppFundAllocationMyMoneyManagedViewModel>(singlePaymentNavigationData);
                    break;
            }

            return Task.CompletedTask;
        }
    }
}
