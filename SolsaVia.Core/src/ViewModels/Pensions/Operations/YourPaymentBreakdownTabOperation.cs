/*
 * Builds the one element section for a breakdown period: a heading, then a coloured row for each
 * kind of money paid in and for investment performance, then the value, a footer and, when one
 * applies, the one-off payment button. Rows go into a list first, so optional ones can be skipped
 * while colours still follow row order. The payment button's action is chosen by the product's
 * provider and a feature toggle in the app configuration.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using SolsaVia.Core.Models;
using SolsaVia.Core.StringResources;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// One period of the payment breakdown: what the customer (net when tax relief was added),
    /// the government, the employer and others paid in, and the investment performance (the
    /// value less all that), each in the next of the period's colours; then the value and the
    /// one-off payment button (the Unisure journey for a Unisure pension while it is switched on).
    /// </summary>
    public class YourPaymentBreakdownTabOperation : IElementSectionViewModelOperation<YourPaymentBreakdownTabOperationModel>
    {
        public const string SectionKey = "YourPaymentBreakdown";

        private readonly AppConfiguration _appConfiguration;

        public YourPaymentBreakdownTabOperation(AppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementSectionViewModel> CreateElementSections(YourPaymentBreakdownTabOperationModel model)
        {
            // A null component is replaced by a new one, so the rows below use that object's
            // default amounts instead of failing.
            var component = model.Component ?? new PensionComponent();
            // The first row is always present and always shows EmployeeContributions; only its
            // title changes, to net when tax relief above zero was added and to gross otherwise.
            var rows = new List<(string Title, decimal Amount, Func<Task> Tooltip)>
            {
                (component.TaxRelief > 0 ? PensionStrings.YourPaymentBreakdownPaidInNetText : PensionStrings.YourPaymentBreakdownPaidInGrossText, component.EmployeeContributions, model.TotalContributionAction)
            };
            if (component.TaxRelief > 0)
                rows.Add((PensionStrings.YourPaymentBreakdownTaxReliefText, component.TaxRelief, model.TaxReliefAction));
            // The employer row has no tooltip action.
            if (component.EmployerContributions > 0)
                rows.Add((PensionStrings.YourPaymentBreakdownEmployerPaidInText, component.EmployerContributions, null));
            if (component.OtherPayments > 0)
                rows.Add((PensionStrings.YourPaymentBreakdownOtherPaymentsText, component.OtherPayments, model.OtherPaymentAction));
            // Performance is the fund value less everything paid in and can be negative. Example:
            // a value of 10,000 with 8,500 paid in gives 1,500.
            rows.Add((PensionStrings.YourPaymentBreakdownInvestmentPerformanceText, model.FundValue - component.TotalPaidIn, model.InvestmentPerformanceAction));

            var elements = new List<ElementViewModel> { new ElementTextViewModel(model.HeadingText, ElementTextStyle.Heading1) };
            for (var index = 0; index < rows.Count; index++)
            {
                // Colours repeat by row index: with three colours and five rows, rows 3 and 4 take
                // colours 0 and 1; with no colours every row gets null.
                var color = model.HexColors?.Length > 0 ? model.HexColors[index % model.HexColors.Length] : null;
                elements.Add(new ElementColoredEdgeContainerViewModel(color, new List<ElementViewModel> { Row(rows[index].Title, rows[index].Amount.ToCurrencyString(), rows[index].Tooltip) }));
            }

            // The provider's journey is used only when the product is with that provider and the
            // toggle is on; otherwise the standard action is used.
            var unisure = model.Product?.IsPensionWithProvider("Unisure") == true && _appConfiguration.FeatureToggles.UnisureNativeSinglePaymentEnabled;
            var payment = unisure ? model.YourPaymentBreakdownUnisureSinglePaymentAction : model.YourPaymentBreakdownSinglePaymentAction;
            elements.Add(new ElementPrioritizedTitleValueViewModel(model.SubheaderText, model.FundValue.ToCurrencyString(), null, null, ElementTextStyle.Bold, ElementTextStyle.Bold));
            elements.Add(new ElementTextViewModel(PensionStrings.YourPaymentBreakdownFooterText, ElementTextStyle.Detail));
            // No button at all when the chosen action is null; the other action is not tried
            // instead.
            if (payment != null)
                elements.Add(new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => payment(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                    CallToActionStyleType.Primary, PensionStrings.MakePaymentsSinglePaymentsButton) { DataContext = "SinglePayment" });

            // The whole screen is one section under SectionKey.
            return new List<ElementSectionViewModel> { Section(SectionKey, elements) };
        }
    }
}
