/*
 * Holds the commands of the single-payment detail step and stores them without logic. Most take no
 * argument; NextCommand and NeedHelpCommand take a string. The others cover the information links
 * and calls about employment, residency and source of funds.
 */
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public class SinglePaymentInAppDetailOperationModel
    {
        public IAsyncCommand PrePaymentFormWhyCommand { get; set; }

        public IAsyncCommand CompanyPaymentsCallCommand { get; set; }

        public IAsyncCommand UnemployedPaymentsCallCommand { get; set; }

        public IAsyncCommand NonUkStatusCallCommand { get; set; }

        public IAsyncCommand EmploymentStatusCommand { get; set; }

        public IAsyncCommand ResidentialStatusCommand { get; set; }

        public IAsyncCommand NonUkResidentCommand { get; set; }

        public IAsyncCommand<string> NextCommand { get; set; }

        public IAsyncCommand LearnMoreCommand { get; set; }

        public IAsyncCommand<string> NeedHelpCommand { get; set; }

        public IAsyncCommand SourceOfFundsCommand { get; set; }
    }
}
