/*
 * Builds the content of each snapshot page. Each page's SetUp, apart from Advice and ExploreMore,
 * first calls Load, which reads the policy number from the stored SnapshotSession and fills Report
 * and Pension. It then calls Show with a heading and elements made by Text, Amount and
 * HowCalculated. Show replaces the page's ElementSections, so the session must hold the policy
 * number before a page's SetUp; SnapshotChildViewModel.SetUp stores it. Advice and ExploreMore
 * take no services and build fixed content from a flag, or links that raise events, and the two
 * projection pages raise PopupShown from their how-calculated link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Pensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Resources;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions.Snapshot
{
    /// <summary>
    /// A page of the snapshot journey: its content (element sections) made from the report of the
    /// policy under review (the SnapshotSession's) and the customer's pension with that number.
    /// The report is the one fetched earlier in the session.
    /// </summary>
    public abstract class SnapshotPageChildViewModel : ElementSectionsChildViewModel
    {
        /// <summary>
        /// Services that Load reads from. Advice and ExploreMore pass null for all three, and
        /// Load's null-conditional calls would then leave Report and Pension unset.
        /// </summary>
        private readonly IBasicRepository<SnapshotSession> _sessionRepository;
        private readonly IPensionSnapshotBehavior _snapshotBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;

        protected SnapshotPageChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior,
                                             IBasicRepository<Customer> customerRepository)
        {
            _sessionRepository = sessionRepository;
            _snapshotBehavior = snapshotBehavior;
            _customerRepository = customerRepository;
        }

        /// <summary>
        /// Set only by Load. It stays null until then, or when the session has no policy number or
        /// the result chain holds no report.
        /// </summary>
        protected Report Report { get; private set; }

        /// <summary>
        /// Null when the lookup yields nothing or a product that is not a PensionProduct, because
        /// the result is cast with as.
        /// </summary>
        protected PensionProduct Pension { get; private set; }

        /// <summary>
        /// Blocks the calling thread on each async call with GetAwaiter().GetResult(), so a SetUp
        /// that calls it continues with Report and Pension already filled.
        /// </summary>
        protected void Load()
        {
            var session = _sessionRepository?.Get<SnapshotSession>().GetAwaiter().GetResult();
            // Without a policy number there is nothing to look up, so Report and Pension keep what
            // they held: null on a first call.
            if (session?.SecurePolicyNumber == null)
            {
                return;
            }

            // Any null along the result chain leaves Report null, and each page below guards
            // Report with null checks and fallback text.
            Report = _snapshotBehavior?.GetSnapshotReport(session.SecurePolicyNumber, false).GetAwaiter().GetResult()?.ResultData?.Report?.Report;
            // Reads the stored customer and picks the product that matches the session's policy
            // number.
            Pension = _customerRepository?.Get<Customer>().GetAwaiter().GetResult()?.GetProductSecure(session.SecurePolicyNumber) as PensionProduct;
        }

        /// <summary>
        /// Replaces all sections with one section keyed by the concrete page type's name, with the
        /// heading first. Content entries may be null, because Text and the callers pass nulls
        /// through unchanged.
        /// </summary>
        protected void Show(string title, params ElementViewModel[] content) =>
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection(GetType().Name, new ElementViewModel[] { new ElementTextViewModel(title, ElementTextStyle.Heading1) }.Concat(content).ToArray())
            };

        /// <summary>
        /// A null format gives a null element instead of throwing. string.Format renders null
        /// values as empty text, so a missing DisplayName leaves a blank in the introduction.
        /// </summary>
        protected static ElementTextViewModel Text(string text, params object[] values) =>
            text == null ? null : new ElementTextViewModel(string.Format(text, values), ElementTextStyle.Body);

        protected static ElementPrioritizedTitleValueViewModel Amount(string title, decimal amount) =>
            new ElementPrioritizedTitleValueViewModel(title, amount.ToCurrencyString());

        /// <summary>A link that shows "how is this worked out?" and then raises shown.</summary>
        protected ElementActionViewModel HowCalculated(ISimplePopupPresenter popupPresenter, Action shown) =>
            CreateAction(PensionScreenStrings.SnapshotHowCalculated, () =>
            {
                // The OK action closes the popup again.
                popupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = PensionScreenStrings.SnapshotHowCalculated,
                    Message = PensionScreenStrings.SnapshotHowCalculatedBody,
                    NeutralAction = Tuple.Create<string, IAsyncCommand>(CommonStrings.Ok, new NonMvvmCrossAsyncCommand(() =>
                    {
                        popupPresenter.DismissAlert();
                        return Task.CompletedTask;
                    }))
                });
                // Runs as soon as ShowAlert returns, not when OK is tapped, so PopupShown reports
                // that the popup was opened.
                shown();
                return Task.CompletedTask;
            }, "HowCalculated", CallToActionStyleType.Link);
    }

    /// <summary>
    /// Introduction page: a heading and a body naming the pension under review.
    /// </summary>
    public class SnapshotIntroductionChildViewModel : SnapshotPageChildViewModel, ISnapshotIntroductionChildViewModel
    {
        public SnapshotIntroductionChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        public void SetUp()
        {
            Load();
            Show(PensionScreenStrings.SnapshotIntroductionTitle, Text(PensionScreenStrings.SnapshotIntroductionBodyFormat, Pension?.DisplayName));
        }
    }

    /// <summary>The pension's value now and a year ago.</summary>
    public class SnapshotOverviewChildViewModel : SnapshotPageChildViewModel, ISnapshotOverviewChildViewModel
    {
        public SnapshotOverviewChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        public void SetUp()
        {
            Load();
            var valuation = Report?.Valuation;
            // The change is the end value less the start value. From 10,000 to 10,450 gives 450
            // and the up text; from 10,000 to 9,800 gives -200 and the down text showing 200,
            // because Math.Abs drops the sign. A zero change counts as up.
            var change = valuation == null ? 0 : valuation.EndValue - valuation.StartValue;
            // With no valuation both body entries are null, so only the heading is built.
            Show(PensionScreenStrings.SnapshotOverviewTitle,
                valuation == null ? null : Text(PensionScreenStrings.SnapshotOverviewValueFormat, valuation.EndValue.ToCurrencyString()),
                valuation == null ? null : Text(change >= 0 ? PensionScreenStrings.SnapshotOverviewUpFormat : PensionScreenStrings.SnapshotOverviewDownFormat,
                    Math.Abs(change).ToCurrencyString(), valuation.StartValue.ToCurrencyString()));
        }
    }

    /// <summary>What was paid in over the report's period, by who paid it.</summary>
    public class SnapshotContributionsChildViewModel : SnapshotPageChildViewModel, ISnapshotContributionsChildViewModel
    {
        public SnapshotContributionsChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        public void SetUp()
        {
            Load();
            // A missing report falls back to a new SnapshotContributions, so the page still shows
            // all four amounts, taken from that object's default values.
            var paid = Report?.Contributions ?? new SnapshotContributions();
            // The total is the sum of the three amounts, for example 1,200 + 800 + 300 = 2,300.
            // Investments uses the same sum.
            Show(PensionScreenStrings.SnapshotContributionsTitle,
                Text(PensionScreenStrings.SnapshotContributionsPeriodFormat, paid.Period),
                Amount(PensionScreenStrings.SnapshotYouPaidIn, paid.Employee),
                Amount(PensionScreenStrings.SnapshotEmployerPaidIn, paid.Employer),
                Amount(PensionScreenStrings.SnapshotTaxReliefAdded, paid.TaxRelief),
                Amount(PensionScreenStrings.SnapshotTotalPaidIn, paid.Employee + paid.Employer + paid.TaxRelief));
        }
    }

    /// <summary>The funds the pension is invested in, with what each holds.</summary>
    public class SnapshotFundsChildViewModel : SnapshotPageChildViewModel, ISnapshotFundsChildViewModel
    {
        public SnapshotFundsChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        public void SetUp()
        {
            Load();
            // Non-protected-rights funds come first, then former protected-rights ones. A missing
            // pension or list counts as empty, which leaves only the body text.
            var funds = (Pension?.Funds?.NonProtectedRightsFunds ?? new List<PensionFund>())
                .Concat(Pension?.Funds?.FormerProtectedRightsFunds ?? new List<PensionFund>());
            // A fund with no value is shown with an amount of 0.
            Show(PensionScreenStrings.SnapshotFundsTitle,
                new ElementViewModel[] { Text(PensionScreenStrings.SnapshotFundsBody) }
                    .Concat(funds.Select(f => Amount(f.Name, f.Value ?? 0))).ToArray());
        }
    }

    /// <summary>How the investments did: the change in value less what was paid in.</summary>
    public class SnapshotInvestmentsChildViewModel : SnapshotPageChildViewModel, ISnapshotInvestmentsChildViewModel
    {
        public SnapshotInvestmentsChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        /// <summary>
        /// False until SetUp runs; it is then set from the growth worked out there.
        /// </summary>
        public bool HasInvestmentGrown { get; private set; }

        public void SetUp()
        {
            Load();
            var paid = Report?.Contributions ?? new SnapshotContributions();
            var valuation = Report?.Valuation ?? new SnapshotValuation();
            // Growth is the change in value less everything paid in. A start of 10,000, an end of
            // 12,500 and 2,300 paid in give 200, so the value rose by more than was added.
            var growth = valuation.EndValue - valuation.StartValue - (paid.Employee + paid.Employer + paid.TaxRelief);
            // Only strictly positive growth counts. Growth of exactly 0 picks the fell text,
            // unlike Overview, where a zero change reads as up.
            HasInvestmentGrown = growth > 0;
            Show(PensionScreenStrings.SnapshotInvestmentsTitle,
                Text(HasInvestmentGrown ? PensionScreenStrings.SnapshotInvestmentsGrewFormat : PensionScreenStrings.SnapshotInvestmentsFellFormat, Math.Abs(growth).ToCurrencyString()));
        }
    }

    /// <summary>
    /// Retirement age page: the report's retirement age, or a no-age message when the report or its
    /// basic information lacks one.
    /// </summary>
    public class SnapshotRetirementAgeChildViewModel : SnapshotPageChildViewModel, ISnapshotRetirementAgeChildViewModel
    {
        public SnapshotRetirementAgeChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior, IBasicRepository<Customer> customerRepository)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
        }

        public void SetUp()
        {
            Load();
            var age = Report?.BasicInformation?.RetirementAge;
            Show(PensionScreenStrings.SnapshotRetirementAgeTitle,
                age == null ? Text(PensionScreenStrings.SnapshotNoRetirementAge) : Text(PensionScreenStrings.SnapshotRetirementAgeFormat, age));
        }
    }

    /// <summary>The projected fund at the selected retirement age, with how it is worked out.</summary>
    public class SnapshotRetirementFundPotentialChildViewModel : SnapshotPageChildViewModel, ISnapshotRetirementFundPotentialChildViewModel
    {
        /// <summary>
        /// Presents the how-calculated popup through HowCalculated.
        /// </summary>
        private readonly ISimplePopupPresenter _popupPresenter;

        public SnapshotRetirementFundPotentialChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior,
                                                             IBasicRepository<Customer> customerRepository, ISimplePopupPresenter popupPresenter)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
            _popupPresenter = popupPresenter;
        }

        public event EventHandler PopupShown;

        public void SetUp()
        {
            Load();
            // A missing report or projection gives the no-projection text and no link, because the
            // second entry is then null.
            var value = Report?.Projections?.ProjectedFundValue;
            // Report is non-null here whenever value is. A missing BasicInformation leaves the age
            // blank in the formatted text.
            Show(PensionScreenStrings.SnapshotRetirementFundTitle,
                value == null
                    ? Text(PensionScreenStrings.SnapshotNoProjection)
                    : Text(PensionScreenStrings.SnapshotRetirementFundFormat, value.Value.ToCurrencyString(0), Report.BasicInformation?.RetirementAge),
                value == null ? null : HowCalculated(_popupPresenter, () => PopupShown?.Invoke(this, EventArgs.Empty)));
        }
    }

    /// <summary>The yearly income the projected fund could give, with how it is worked out.</summary>
    public class SnapshotRetirementIncomePotentialChildViewModel : SnapshotPageChildViewModel, ISnapshotRetirementIncomePotentialChildViewModel
    {
        private readonly ISimplePopupPresenter _popupPresenter;

        public SnapshotRetirementIncomePotentialChildViewModel(IBasicRepository<SnapshotSession> sessionRepository, IPensionSnapshotBehavior snapshotBehavior,
                                                               IBasicRepository<Customer> customerRepository, ISimplePopupPresenter popupPresenter)
            : base(sessionRepository, snapshotBehavior, customerRepository)
        {
            _popupPresenter = popupPresenter;
        }

        public event EventHandler PopupShown;

        public void SetUp()
        {
            Load();
            // Same fallback as the fund page: with no income, the page shows the no-projection
            // text and no how-calculated link.
            var income = Report?.Projections?.ProjectedAnnualIncome;
            Show(PensionScreenStrings.SnapshotRetirementIncomeTitle,
                income == null ? Text(PensionScreenStrings.SnapshotNoProjection) : Text(PensionScreenStrings.SnapshotRetirementIncomeFormat, income.Value.ToCurrencyString(0)),
                income == null ? null : HowCalculated(_popupPresenter, () => PopupShown?.Invoke(this, EventArgs.Empty)));
        }
    }

    /// <summary>Next steps; a pension held in trust is pointed to its scheme's trustees.</summary>
    public class SnapshotAdviceChildViewModel : SnapshotPageChildViewModel, ISnapshotAdviceChildViewModel
    {
        /// <summary>
        /// Passes null services, so this page never calls Load and its content depends only on the
        /// SetUp flag.
        /// </summary>
        public SnapshotAdviceChildViewModel() : base(null, null, null)
        {
        }

        /// <summary>
        /// True shows the trust body; false shows the general advice body.
        /// </summary>
        public void SetUp(bool isTrustProduct) =>
            Show(PensionScreenStrings.SnapshotAdviceTitle, Text(isTrustProduct ? PensionScreenStrings.SnapshotAdviceTrustBody : PensionScreenStrings.SnapshotAdviceBody));
    }

    /// <summary>Where to go next: each link raises its event for the page to act on.</summary>
    public class SnapshotExploreMoreChildViewModel : SnapshotPageChildViewModel, ISnapshotExploreMoreChildViewModel
    {
        /// <summary>
        /// No services are passed; the page is built only from its three fixed links.
        /// </summary>
        public SnapshotExploreMoreChildViewModel() : base(null, null, null)
        {
        }

        public event EventHandler InvestmentLossTapped;

        public event EventHandler PensionDetailsTapped;

        public event EventHandler ReviewDifferentPensionTapped;

        /// <summary>
        /// Builds the links synchronously and returns an already completed task.
        /// </summary>
        public Task SetUp()
        {
            // Each lambda reads its event at tap time, so handlers added after SetUp still receive
            // the tap.
            Show(PensionScreenStrings.SnapshotExploreMoreTitle,
                CreateAction(PensionScreenStrings.SnapshotInvestmentLoss, () => Raise(InvestmentLossTapped), "InvestmentLoss", CallToActionStyleType.Link),
                CreateAction(PensionScreenStrings.SnapshotPensionDetails, () => Raise(PensionDetailsTapped), "PensionDetails", CallToActionStyleType.Link),
                CreateAction(PensionScreenStrings.SnapshotReviewDifferentPension, () => Raise(ReviewDifferentPensionTapped), "ReviewDifferentPension", CallToActionStyleType.Link));
            return Task.CompletedTask;
        }

        private Task Raise(EventHandler handler)
        {
            // A tap with no subscriber does nothing.
            handler?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }
    }
}
