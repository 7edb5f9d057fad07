/*
 * Builds the transfer value screen from the pension that InitializeValues reads once.
 * CreateElementSections returns two empty sections with the same keys while the model is loading
 * or when there is no transfer value. Otherwise it returns a header section with the total in bold
 * and a breakdown section. Each addition and deduction becomes a signed row through Change, which
 * leaves out zero amounts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using SolsaVia.Core.StringResources;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The transfer value screen: the fund value, each addition (+) and deduction (-) the pension
    /// has, and the transfer value they come to, each with its tooltip where there is one. Empty
    /// while the values load; the figures are the stored customer's pension's.
    /// </summary>
    public class PensionTransferValueOperation : IPensionTransferValueOperation
    {
        public const string HeaderSectionKey = "TransferValueHeader";
        public const string BreakdownSectionKey = "TransferValueBreakdown";

        private readonly IBasicRepository<Customer> _customerRepository;
        private PensionProduct _pension;

        public PensionTransferValueOperation(IBasicRepository<Customer> customerRepository)
        {
            _customerRepository = customerRepository;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        /// <summary>
        /// Blocks until the stored customer is read. No customer, or a product that is not a
        /// PensionProduct, leaves _pension null and the screen empty.
        /// </summary>
        public void InitializeValues(string policyNumber) =>
            _pension = _customerRepository.Get<Customer>().GetAwaiter().GetResult()?.GetProduct(policyNumber) as PensionProduct;

        public IList<ElementSectionViewModel> CreateElementSections(PensionTransferValueOperationModel model)
        {
            var breakdown = _pension?.TransferValueBreakdown;
            // A null pension or breakdown also ends here, so the code below can use breakdown and
            // _pension without null checks.
            if (model.LoadData || breakdown?.TransferValue == null)
            {
                return new List<ElementSectionViewModel> { new ElementSectionViewModel { SectionKey = HeaderSectionKey }, new ElementSectionViewModel { SectionKey = BreakdownSectionKey } };
            }

            // Missing additions or deductions are read from new objects, so reading their amounts
            // below does not throw.
            var additions = breakdown.Additions ?? new TransferValueAdditions();
            var deductions = breakdown.Deductions ?? new TransferValueDeductions();
            // A null fund value shows as zero. The carry-forward allowance and adviser charge pass
            // no tooltip, so Row gives them no what-is-this link. The sign comes from the
            // parameter: a deduction of 250 shows as "-" followed by 250 in currency, and because
            // Math.Abs drops the amount's own sign, a negative addition still shows "+".
            var rows = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionStrings.TransferValueSectionBreakdown, ElementTextStyle.Subheader),
                Row(PensionStrings.TransferValueSectionFundValue, (_pension.FundValue ?? 0).ToCurrencyString(), model.FundValueAction),
                Change(PensionStrings.TransferValueSectionFinalBonus, additions.FinalBonus, 1, model.FinalBonusAction),
                Change(ProductDetailStrings.CarryForwardAllowance, additions.CarryForwardAllowance, 1, null),
                Change(PensionStrings.TransferValueSectionLoyaltyBonus, additions.LoyaltyBonus, 1, model.LoyaltyAction),
                Change(PensionStrings.TransferValueSectionMarketReduction, deductions.MarketValueReduction, -1, model.MarketValueReductionAction),
                Change(PensionStrings.TransferValueSectionExitCharge, deductions.EarlyExitCharge, -1, model.EarlyExitChargeAction),
                Change(PensionStrings.TransferValueSectionDepreciationDiscount, deductions.MarketDepreciationDiscount, -1, model.MarketingDepreciationDiscountAction),
                Change(PensionStrings.TransferValueSectionAdviserCharge, deductions.AdviserCharge, -1, null),
                Row(PensionStrings.TransferValueSectionResult, breakdown.TransferValue.Value.ToCurrencyString(), model.TransferValueAction),
                new ElementTextViewModel(ProductDetailStrings.ValuesDisclaimer, ElementTextStyle.Detail)
            };

            // The header repeats the total from the result row, with both title and value in bold.
            // The section keys match those of the empty sections returned while loading.
            return new List<ElementSectionViewModel>
            {
                Section(HeaderSectionKey, new ElementViewModel[]
                {
                    new ElementTextViewModel(PensionStrings.TransferValueSectionHeader, ElementTextStyle.Heading1),
                    new ElementPrioritizedTitleValueViewModel(PensionStrings.TransferValueSectionResult, breakdown.TransferValue.Value.ToCurrencyString(), null, null, ElementTextStyle.Bold, ElementTextStyle.Bold)
                }),
                Section(BreakdownSectionKey, rows)
            };
        }

        /// <summary>An addition (sign 1) or deduction (sign -1) row; none when the amount is nil.</summary>
        private static ElementViewModel Change(string title, decimal amount, int sign, Func<Task> tooltip) =>
            amount == 0 ? null : Row(title, (sign > 0 ? "+" : "-") + Math.Abs(amount).ToCurrencyString(), tooltip);
    }
}
