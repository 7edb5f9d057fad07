/*
 * Carries the input of IPensionDetailTabOperation, which uses it as its model type. It holds async
 * callbacks for the tooltips on payments, contributions, AVCs, salary exchange, third-party
 * payments, fund values, tax relief and direct debits. It also holds callbacks for the payment
 * breakdown, fund investment, transfer value, more-from-your-pension, help, snapshot and documents
 * links, and two display flags. It is a plain settable holder, so a callback left unassigned is
 * null and an unset flag is false.
 */
using System;
using System.Threading.Tasks;

namespace Bellalin.Mobile.ViewModels.Pensions.Tabs
{
    public class PensionDetailTabOperationModel
    {
        public Func<Task> YourRegularPaymentGrossTooltipAction { get; set; }

        public Func<Task> YourRegularPaymentNetTooltipAction { get; set; }

        public Func<Task> EmployerContributionTooltipAction { get; set; }

        public Func<Task> EmployerAvcTooltipAction { get; set; }

        public Func<Task> YourAvcTooltipAction { get; set; }

        public Func<Task> SalaryExchangeTooltipAction { get; set; }

        public Func<Task> ThirdPartyPaymentTooltipAction { get; set; }

        public Func<Task> AccumulationFundValueTooltipAction { get; set; }

        public Func<Task> DrawdownFundValueTooltipAction { get; set; }

        public Func<Task> TaxReliefTooltipAction { get; set; }

        public Func<Task> TaxReliefDirectDebitTooltipAction { get; set; }

        public Func<Task> DirectDebitTooltipAction { get; set; }

        public Func<Task> PaymentBreakdownAction { get; set; }

        public Func<Task> HowFundsAreInvestedAction { get; set; }

        public Func<Task> TransferValueAction { get; set; }

        public Func<Task> MoreFromYourPensionAction { get; set; }

        public Func<Task> HelpAction { get; set; }

        public Func<Task> SnapshotAction { get; set; }

        public Func<Task> ViewPensionDocumentsAction { get; set; }

        // True when the documents action is shown.
        public bool PensionDocumentsFeatureToggleEnabled { get; set; }

        // True when the snapshot action is shown.
        public bool IsSnapshotEnabled { get; set; }
    }
}
