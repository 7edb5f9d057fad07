/*
 * Gathers the payment-breakdown figures for one policy. Initialize first finds the pension product
 * on the customer and stops, leaving every figure at its default, when there is none. It then
 * starts the components and values requests together and awaits each in turn. The breakdown is
 * taken only from a successful response. The twelve-month change is the current fund value less
 * the oldest monthly value, and it is computed only when there are at least two monthly values and
 * a fund value.
 */
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The figures of the payment breakdown: what has been paid in all time against today's value,
    /// and in the last twelve months against the change in value over those months (from the
    /// monthly values). AllTime stays null when the insurer has no breakdown for the pension.
    /// </summary>
    public class YourPaymentBreakdownOperation : IYourPaymentBreakdownOperation
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPensionService _pensionService;

        public YourPaymentBreakdownOperation(IBasicRepository<Customer> customerRepository, IPensionService pensionService)
        {
            _customerRepository = customerRepository;
            _pensionService = pensionService;
        }

        public PensionProduct PensionProduct { get; private set; }

        public PensionComponent AllTime { get; private set; }

        /// <summary>
        /// Zero when there is no pension or it has no fund value.
        /// </summary>
        public decimal AllTimeFundValue => PensionProduct?.FundValue ?? 0;

        public string AllTimeHeading => PensionStrings.YourPaymentBreakdownHeadingFormat;

        public PensionComponent LastTwelveMonths { get; private set; }

        public decimal LastTwelveMonthsFundValue { get; private set; }

        public string LastTwelveMonthsHeading => PensionStrings.YourPaymentBreakdownTwelveMonthsHeadingFormat;

        /// <summary>
        /// The sign picks the text; exactly zero, which is also the value when the monthly figures
        /// never loaded, gives the neutral text.
        /// </summary>
        public string LastTwelveMonthsSubheading =>
            LastTwelveMonthsFundValue > 0 ? PensionStrings.YourPaymentBreakdownTwelveMonthPositiveText
            : LastTwelveMonthsFundValue < 0 ? PensionStrings.YourPaymentBreakdownTwelveMonthNegativeText
            : PensionStrings.YourPaymentBreakdownTwelveMonthNeutralText;

        public bool PensionFundMonthlyLoaded { get; private set; }

        public async Task Initialize(string policyNumber)
        {
            var customer = await _customerRepository.Get<Customer>().ConfigureAwait(false);
            PensionProduct = customer?.GetProduct(policyNumber) as PensionProduct;
            if (PensionProduct == null)
            {
                return;
            }

            // Both requests are started before either is awaited, so they run at the same time.
            var components = _pensionService.GetComponents(policyNumber);
            var values = _pensionService.GetValues(policyNumber);
            var breakdown = await components.ConfigureAwait(false);
            // Needs both no error and a Success status; otherwise LastTwelveMonths and AllTime
            // stay null.
            if (breakdown.Error == null && breakdown.ResultData?.Status == PensionResponseStatus.Success)
            {
                LastTwelveMonths = breakdown.ResultData.PensionComponent;
                // The all-time figures sit inside the twelve-month component, so AllTime is null
                // whenever that component is.
                AllTime = LastTwelveMonths?.AllTime;
            }

            // Sorted by date so the first entry is the oldest; the whole chain gives null when any
            // level is missing.
            var monthly = (await values.ConfigureAwait(false)).ResultData?.Pension?.MonthlyValueChange?.OrderBy(v => v.Date).ToList();
            // Needs at least two monthly values and a fund value. Example: a fund value of 12,000
            // and an oldest monthly value of 11,500 give +500 and the positive subheading.
            if (monthly?.Count > 1 && PensionProduct.FundValue.HasValue)
            {
                LastTwelveMonthsFundValue = PensionProduct.FundValue.Value - monthly.First().Value;
                // Set only when the change was computed, so a false flag means
                // LastTwelveMonthsFundValue is still zero.
                PensionFundMonthlyLoaded = true;
            }
        }
    }
}
