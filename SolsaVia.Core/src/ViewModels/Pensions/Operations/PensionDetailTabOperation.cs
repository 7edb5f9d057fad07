/*
 * Builds the pension screen's details tab from the product given to Initialize and from the
 * model's actions and feature switches. Each payment becomes one or more rows chosen by its type.
 * An action row is kept or dropped depending on whether its model action exists, whether the
 * product has a transfer value, and the two switches. With the snapshot switch on, each build asks
 * the snapshot behavior for the eligible policies and blocks until it answers.
 */
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Pensions.Tabs;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.Mappers;
using SolsaVia.Core.StringResources;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;
using PensionStrings = SolsaVia.Core.StringResources.PensionStrings;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// The pension screen's details tab. Section 0: the pension's regular payments, each with its
    /// tooltip (a personal payment with tax relief also shows its net amount and the relief).
    /// Section 1: the screens about the pension (payment breakdown, funds, transfer value when the
    /// pension has one, documents when switched on, the snapshot when switched on and the pension
    /// is among those whose snapshot was found this session, more and help).
    /// </summary>
    public class PensionDetailTabOperation : IPensionDetailTabOperation
    {
        public const string PaymentsSectionKey = "PensionDetailPayments";
        public const string ActionsSectionKey = "PensionDetailActions";

        /// <summary>
        /// Turns a payment frequency into the name shown after each amount.
        /// </summary>
        private readonly FrequencyNameMapper _frequencyNames = new FrequencyNameMapper();
        private readonly IPensionSnapshotBehavior _snapshotBehavior;
        /// <summary>
        /// Set by Initialize. While it is null, the tab shows no payments and no transfer value
        /// row.
        /// </summary>
        private PensionProduct _pensionProduct;

        public PensionDetailTabOperation(IPensionSnapshotBehavior snapshotBehavior)
        {
            _snapshotBehavior = snapshotBehavior;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public void Initialize(PensionProduct pensionProduct) => _pensionProduct = pensionProduct;

        public IList<ElementSectionViewModel> CreateElementSections(PensionDetailTabOperationModel model)
        {
            var payments = new List<ElementViewModel> { new ElementTextViewModel(PensionScreenStrings.YourRegularPaymentsHeader, ElementTextStyle.Subheader) };
            // A null product or a null payment list is read as empty, so the tab falls through to
            // the no-payments text.
            foreach (var payment in _pensionProduct?.Payments ?? new List<PensionPayment>())
            {
                // Payment types not listed here add no row.
                switch (payment.PaymentType)
                {
                    case PensionPaymentType.PersonalContribution:
                        payments.Add(Row(ProductDetailStrings.PaymentGross, Amount(payment, payment.GrossAmount), model.YourRegularPaymentGrossTooltipAction));
                        // The net and relief rows need both the flag and a relief above zero. For
                        // example, gross 100 with relief 20 gives rows for gross 100, net 80 and
                        // relief 20.
                        if (payment.HasTaxRelief && payment.TaxRelief > 0)
                        {
                            payments.Add(Row(PensionScreenStrings.PaymentNet, Amount(payment, payment.GrossAmount - payment.TaxRelief), model.YourRegularPaymentNetTooltipAction));
                            payments.Add(Row(ProductDetailStrings.GovernmentTaxRelief, Amount(payment, payment.TaxRelief), model.TaxReliefTooltipAction));
                        }
                        break;
                    case PensionPaymentType.EmployerContribution:
                        payments.Add(Row(ProductDetailStrings.EmployersPaymentGross, Amount(payment, payment.GrossAmount), model.EmployerContributionTooltipAction));
                        break;
                    case PensionPaymentType.SalaryExchangeContribution:
                        payments.Add(Row(ProductDetailStrings.SalaryExchangePaymentGross, Amount(payment, payment.GrossAmount), model.SalaryExchangeTooltipAction));
                        break;
                    case PensionPaymentType.ThirdPartyContribution:
                        payments.Add(Row(ProductDetailStrings.ThirdPartyPaymentGross, Amount(payment, payment.GrossAmount), model.ThirdPartyPaymentTooltipAction));
                        break;
                }
            }

            // The list starts with its header, so a count of one means no payment produced a row.
            if (payments.Count == 1)
            {
                payments.Add(new ElementTextViewModel(PensionScreenStrings.NoRegularPayments));
            }

            // Action returns null when the model action is missing, and Section drops nulls, so
            // absent rows take no space. The snapshot condition checks IsSnapshotEnabled first, so
            // the blocking lookup in HasSnapshot runs only when the switch is on.
            var actions = new List<ElementViewModel>
            {
                Action(PensionStrings.YourPaymentBreakdownTitle, model.PaymentBreakdownAction),
                Action(ViewTitleStrings.HowFundsAreInvestedTitle, model.HowFundsAreInvestedAction),
                _pensionProduct?.TransferValueBreakdown?.TransferValue != null ? Action(PensionStrings.TransferValueTitle, model.TransferValueAction) : null,
                model.IsSnapshotEnabled && HasSnapshot() ? Action(SnapshotStrings.YourPensionSnapshot, model.SnapshotAction) : null,
                model.PensionDocumentsFeatureToggleEnabled ? Action(ProductDetailStrings.Documents, model.ViewPensionDocumentsAction) : null,
                Action(PensionStrings.MoreFromYourPensionTitle, model.MoreFromYourPensionAction),
                Action(PensionStrings.HelpTitle, model.HelpAction)
            };

            return new List<ElementSectionViewModel> { Section(PaymentsSectionKey, payments), Section(ActionsSectionKey, actions) };
        }

        /// <summary>
        /// Contains yields null when the behavior returns no result or no policy list, and != false
        /// counts that null as true, so the row then shows. Only a list that lacks the secure
        /// policy number hides the row.
        /// </summary>
        private bool HasSnapshot() =>
            _snapshotBehavior.GetSnapshotEligiblePolicies().GetAwaiter().GetResult()?.PoliciesEligibleForSnapshot?.Contains(_pensionProduct?.SecurePolicyNumber) != false;

        /// <summary>
        /// Fills PaymentValueFormat with the amount as currency and the frequency name, so each row
        /// reads as an amount per period.
        /// </summary>
        private string Amount(PensionPayment payment, decimal amount) =>
            string.Format(PensionScreenStrings.PaymentValueFormat, amount.ToCurrencyString(), _frequencyNames.GetFrequencyName(payment.PaymentFrequency));
    }
}
