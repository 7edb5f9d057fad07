/*
 * Builds the funds screen in two steps that share cached state. InitializePensionValues loads the
 * pension product from the stored customer and the fund allocation from the pension service into
 * fields, then returns the chart. CreateElementSections then reads those fields to build the
 * approach text, the fund accordions and the change-investments action. Calling
 * CreateElementSections first gives no fund accordions and no approach text. Fund values in the
 * chart and the accordions come from the customer's pension; only the share of new payments and
 * the investment approach come from the allocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Charts;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Elements;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.StringResources;
using static SolsaVia.Core.ViewModels.Pensions.Operations.PensionElements;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// How a pension's money is invested: a chart of what each fund holds, then one accordion a
    /// fund (its value, units held, unit price and the share of new payments it takes, with their
    /// tooltips), then the link to change the investments online. The pension's funds come from
    /// the stored customer, the shares of new payments from the insurer.
    /// </summary>
    public class HowFundsAreInvestedOperation : IHowFundsAreInvestedOperation
    {
        /// <summary>
        /// Keys of the two sections returned by CreateElementSections.
        /// </summary>
        public const string FundsSectionKey = "HowFundsAreInvestedFunds";
        public const string ActionsSectionKey = "HowFundsAreInvestedActions";

        /// <summary>
        /// Fund i takes ChartColors[i % 6], so with seven funds the seventh reuses the first
        /// colour.
        /// </summary>
        private static readonly string[] ChartColors = { "#1A61BD", "#44C0FF", "#FFBC00", "#F20098", "#73C8D4", "#AA12B8" };

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IPensionService _pensionService;
        private readonly IAnalyticsTracker _analyticsTracker;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// Replaced on every InitializePensionValues call, and set to null when the policy is not a
        /// pension of this customer.
        /// </summary>
        private PensionProduct _pension;
        /// <summary>
        /// Kept across calls and fetched again only when missing or when forceRefresh is set. A
        /// failed refresh leaves the earlier allocation in place.
        /// </summary>
        private FundsResult _allocation;

        public HowFundsAreInvestedOperation(IBasicRepository<Customer> customerRepository, IPensionService pensionService,
                                            IAnalyticsTracker analyticsTracker, ISimplePopupPresenter popupPresenter)
        {
            _customerRepository = customerRepository;
            _pensionService = pensionService;
            _analyticsTracker = analyticsTracker;
            _popupPresenter = popupPresenter;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public async Task<ChartViewModel> InitializePensionValues(string policyNumber, bool forceRefresh)
        {
            // With ConfigureAwait(false), the rest of this method may run off the calling thread,
            // so callers that update the view from the result have to return to the main thread.
            var customer = await _customerRepository.Get<Customer>().ConfigureAwait(false);
            _pension = customer?.GetProduct(policyNumber) as PensionProduct;
            if (_pension == null)
            {
                return null;
            }

            if (_allocation == null || forceRefresh)
            {
                var answer = await _pensionService.GetFunds(policyNumber).ConfigureAwait(false);
                // An error, a missing result or any status other than Success counts as failure,
                // and the method returns null with no chart.
                if (answer.Error != null || answer.ResultData?.Status != PensionResponseStatus.Success)
                {
                    return null;
                }

                _allocation = answer.ResultData;
            }

            // Chart order is the non-protected funds, then the former protected-rights funds, and
            // a fund with no value is charted as 0.
            return new ChartViewModel(Funds().Select((f, i) => new ChartEntry(f.Name, (double)(f.Value ?? 0), ChartColors[i % ChartColors.Length])).ToList());
        }

        public IList<ElementSectionViewModel> CreateElementSections(HowFundsAreInvestedOperationModel model)
        {
            var tags = model.FundActionTags;
            // The second entry is null when the approach is neither Managed nor ChooseYourOwn,
            // which includes the case where no allocation is loaded.
            var funds = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionScreenStrings.HowFundsIntro, ElementTextStyle.Body),
                _allocation?.InvestmentApproach == InvestmentApproach.Managed ? new ElementTextViewModel(PensionScreenStrings.HowFundsManaged)
                : _allocation?.InvestmentApproach == InvestmentApproach.ChooseYourOwn ? new ElementTextViewModel(PensionScreenStrings.HowFundsChooseYourOwn)
                : null
            };
            foreach (var fund in Funds())
            {
                // Funds are matched by name, ignoring case, so 'Global Equity' finds 'global
                // equity'. A fund with no match shows a share of 0.
                var share = _allocation?.Funds?.FirstOrDefault(f => string.Equals(f.Name, fund.Name, StringComparison.OrdinalIgnoreCase))?.SuggestedAllocation;
                // Units use the format '#,##0.####', so 1234.56789 units show as 1,234.5679. The
                // fund value row has no tooltip.
                var accordion = new ElementExpandableViewModel(fund.Name, new List<ElementViewModel>
                {
                    Row(ProductStrings.FundValue, (fund.Value ?? 0).ToCurrencyString(), null),
                    Row(PensionScreenStrings.FundUnitsHeld, fund.Units.ToString("#,##0.####"), Tooltip(PensionScreenStrings.FundUnitsHeld, PensionScreenStrings.FundUnitsHeldInfo, tags?.UnitsHeldTooltipTappedTag)),
                    Row(PensionScreenStrings.FundUnitPrice, fund.UnitPrice.ToCurrencyString(4), Tooltip(PensionScreenStrings.FundUnitPrice, PensionScreenStrings.FundUnitPriceInfo, tags?.UnitPriceTooltipTappedTag)),
                    Row(PensionScreenStrings.FundAllocation, string.Format(PensionScreenStrings.PercentageFormat, share ?? 0), Tooltip(PensionScreenStrings.FundAllocation, PensionScreenStrings.FundAllocationInfo, tags?.AllocationTooltipTappedTag))
                });
                accordion.PropertyChanged += (sender, e) =>
                {
                    // Reports only when the accordion opens, not when it closes, and only when the
                    // model supplies a tag.
                    if (e.PropertyName == nameof(ElementExpandableViewModel.IsExpanded) && accordion.IsExpanded && model.FundNameAccordionTappedActionTag != null)
                        _analyticsTracker.ReportUserAction(model.FundNameAccordionTappedActionTag);
                };
                funds.Add(accordion);
            }

            // The action list holds null when the model gives no OpenUrlAction.
            // ExecuteIfNotAlreadyExecuting stops repeated taps from starting the action again
            // while it runs.
            var actions = new List<ElementViewModel>
            {
                model.OpenUrlAction == null ? null : new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(_ => model.OpenUrlAction(), AsyncCommandExecution.ExecuteIfNotAlreadyExecuting),
                    CallToActionStyleType.Primary, PensionScreenStrings.ChangeYourInvestments) { DataContext = "ChangeYourInvestments" }
            };
            return new List<ElementSectionViewModel> { Section(FundsSectionKey, funds), Section(ActionsSectionKey, actions) };
        }

        private IEnumerable<PensionFund> Funds() =>
            (_pension?.Funds?.NonProtectedRightsFunds ?? new List<PensionFund>()).Concat(_pension?.Funds?.FormerProtectedRightsFunds ?? new List<PensionFund>());

        private Func<Task> Tooltip(string title, string text, string tag) => () =>
        {
            if (tag != null)
                _analyticsTracker.ReportUserAction(tag);
            // The alert is not awaited, so the returned task completes as soon as ShowAlert
            // returns. The alert's only button dismisses it.
            _popupPresenter.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = text,
                NeutralAction = Tuple.Create<string, IAsyncCommand>(SolsaVia.Core.StringResources.CommonStrings.Ok, Command(() =>
                {
                    _popupPresenter.DismissAlert();
                    return Task.CompletedTask;
                }))
            });
            return Task.CompletedTask;
        };
    }
}
