/*
 * Loads the figures for one pension and exposes them as display properties. InitializeValues finds
 * the pension in the stored customer, then starts the values, projection and beneficiaries fetches
 * without awaiting them. Each fetch that returns data stores its part and then raises its
 * callback. The properties read whatever has arrived so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The figures of the pension screen. The pension is the stored customer's product with the
    /// number given, a MyMoney platform sub-account's being shown as a MyMoney pension (with its
    /// account value). Its monthly values, projection and beneficiaries are then fetched together and
    /// each callback is raised as its part arrives; a part that fails raises nothing.
    /// </summary>
    public class PensionValuesOperation : IPensionValuesOperation
    {
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPensionService _pensionService;
        /// <summary>
        /// Sorted by date when the values arrive; null until then, or when the response has none.
        /// </summary>
        private IList<MonthlyValueChange> _monthlyValues;
        private ProjectionResult _projection;

        public PensionValuesOperation(IBasicRepository<Customer> customerRepository, IPensionService pensionService)
        {
            _customerRepository = customerRepository;
            _pensionService = pensionService;
        }

        public PensionProduct PensionProduct { get; private set; }

        public string FundValueHeader { get; private set; }

        /// <summary>
        /// Shows the API error text unless the product reports a fund value and that value is
        /// present.
        /// </summary>
        public string FundValue => PensionProduct?.HasFundValue == true && PensionProduct.FundValue.HasValue
            ? PensionProduct.FundValue.Value.ToCurrencyString()
            : ProductStrings.ProductApiError;

        /// <summary>
        /// A missing product or value compares as false, so only a value above zero counts.
        /// </summary>
        public bool FundValueHasPositiveValue => PensionProduct?.FundValue > 0;

        public bool ShowDeterministicDetails => _projection != null;

        public string PensionDeterministicDetailsHeader => _projection == null
            ? null
            : string.Format(PensionStrings.PensionDeterministicDetailsHeaderFormat, _projection.RetirementAge);

        /// <summary>
        /// Needs at least two monthly values; one value or none gives false.
        /// </summary>
        public bool DisplayFundMonthlyValues => _monthlyValues?.Count > 1;

        public Action<ServiceResult<BeneficiariesResult>> OnBeneficiariesLoaded { get; set; }

        public Action<ServiceResult<PensionResult>> OnPensionLoaded { get; set; }

        public Action<ServiceResult<ProjectionResult>> OnProjectionLoaded { get; set; }

        public async Task<bool> InitializeValues(string policyNumber)
        {
            var customer = await _customerRepository.Get<Customer>().ConfigureAwait(false);
            PensionProduct = customer?.GetProduct(policyNumber) as PensionProduct;
            // The sub-account lookup chooses only the header text, and it is set even when no
            // pension is found.
            FundValueHeader = customer?.GetSubAccountProduct(policyNumber) == null ? PensionStrings.PensionValueHeader : PensionStrings.AccountValueHeaderFormat;

            if (PensionProduct == null)
            {
                // No fetches start when the number matches no pension product.
                return false;
            }

            var number = PensionProduct.PolicyNumber;
            // The task is discarded, so this returns true at once while the fetches run. Callbacks
            // are passed as functions and read only on completion, so handlers set after this call
            // returns are still raised.
            _ = Task.WhenAll(
                Load(_pensionService.GetValues(number), r => _monthlyValues = r.Pension?.MonthlyValueChange?.OrderBy(v => v.Date).ToList(), () => OnPensionLoaded),
                Load(_pensionService.GetProjection(number), r => _projection = r, () => OnProjectionLoaded),
                Load(_pensionService.GetBeneficiaries(number), r => { }, () => OnBeneficiariesLoaded));
            return true;
        }

        private static async Task Load<T>(Task<ServiceResult<T>> call, Action<T> keep, Func<Action<ServiceResult<T>>> callback)
        {
            try
            {
                var result = await call.ConfigureAwait(false);
                // A null result, an error or missing data returns quietly, so that part's callback
                // never fires.
                if (result == null || result.Error != null || result.ResultData == null)
                {
                    return;
                }

                // The data is stored before the callback runs, so a handler that reads the
                // properties sees the new part.
                keep(result.ResultData);
                callback()?.Invoke(result);
            }
            catch (Exception e)
            {
                // Exceptions from the call, from keep or from the callback are logged and not
                // rethrown, so one failing part does not stop the others.
                Logger.Log(e.ToString(), nameof(PensionValuesOperation));
            }
        }
    }
}
