/*
 * Carries what one payment-breakdown tab shows: the pension product and component, the fund value,
 * the heading texts and the chart colours. It also holds six parameterless async callbacks, one
 * for each breakdown item, such as investment performance, contributions, tax relief and two kinds
 * of single payment.
 */
using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class YourPaymentBreakdownTabOperationModel
    {
        public PensionProduct Product { get; set; }

        public PensionComponent Component { get; set; }

        public decimal FundValue { get; set; }

        public string HeadingText { get; set; }

        public string SubheaderText { get; set; }

        // Chart colours, as #RRGGBB.
        public string[] HexColors { get; set; }

        public Func<Task> InvestmentPerformanceAction { get; set; }

        public Func<Task> TotalContributionAction { get; set; }

        public Func<Task> TaxReliefAction { get; set; }

        public Func<Task> OtherPaymentAction { get; set; }

        public Func<Task> YourPaymentBreakdownSinglePaymentAction { get; set; }

        public Func<Task> YourPaymentBreakdownUnisureSinglePaymentAction { get; set; }
    }
}
