/*
 * Builds the detail screen for one pension policy: it finds the policy by the number in the
 * navigation data, turns its fund value, payments, tax relief, transfer breakdown and fund lists
 * into display strings, and builds the call-to-action commands. SetUp drives everything. It fills
 * the properties in a fixed order, raises change notifications for all of them once, and then, for
 * PeltaVia pensions only, looks up a policy-specific support number. The lookup has a timeout.
 * When it succeeds, it replaces the default phone number and rebuilds the call-to-actions. Fund
 * taps send the policy number, list position, title and current support number to the fund detail
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Bellalin.Mobile.Application.Support;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Support;
using Bellalin.Mobile.Components.Analytics;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using SolsaVia.Core.Services;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.CallToAction;

namespace SolsaVia.Core.ViewModels.Products.Detail.Pension
{
    /// <summary>
    /// Implements ISurveyListener so the feedback component can report back through OnSurveyShown
    /// when it shows a survey for this screen.
    /// </summary>
    public class PensionProductDetailViewModel : BaseSolsaViaViewModel, ISurveyListener
    {
        /// <summary>
        /// Measured in seconds, because GetContactDetails passes it to TimeSpan.FromSeconds when it
        /// creates the token source that limits the support lookup.
        /// </summary>
        private const int PolicySupportTimeoutLength = 10;

        /// <summary>
        /// Holds the default help number from the constructor until a successful PeltaVia support
        /// lookup replaces it. Fund detail navigation passes on whichever value is current.
        /// </summary>
        private string _supportPhoneNumber;

        private string _policyNumber;
        private string _fundValueTitle;
        private string _fundValue;
        private string _yourPayment;
        private string _employersPayment;
        private string _thirdPartyPayment;
        private string _salaryExchangePayment;
        private string _contributionIndexationPersonal;
        private string _contributionIndexationEmployer;
        private string _governmentTaxRelief;
        private string _transferValue;

        /// <summary>
        /// Each support lookup creates a new token source here. IsRequestCancellationPending reads
        /// this field, so it always checks the most recent request's token.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        private string _finalBonus;
        private string _carryForwardAllowance;
        private string _loyaltyBonus;
        private string _marketValueReduction;
        private string _earlyExitCharge;
        private string _marketDepreciationDiscount;
        private string _advisorCharge;

        /// <summary>
        /// Assigned once in SetUp. Every Set* helper and the lookup read it, so SetUp must run
        /// before anything else touches the screen data.
        /// </summary>
        private PensionProduct _product;
        private IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> _productCallToActions;

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IProductDetailCallToActionBuilder<PensionProduct> _pensionDetailCallToActionBuilder;
        private readonly IProductDiagnosticsOperationService _productDiagnosticsOperationService;
        private readonly IPolicySupportBehavior _policySupportBehaviour;
        private readonly IUserFeedbackComponent _userFeedbackComponent;
        /// <summary>
        /// Both fund lists start empty rather than null. A product with no fund data, or with no
        /// former protected-rights funds, therefore still binds to an empty list.
        /// </summary>
        private IList<string> _nonProtectedRightsFunds = new List<string>();
        private IList<string> _formerProtectedRightsFunds = new List<string>();

        public IList<KeyValuePair<ProductDetailActionType, IAsyncCommand>> ProductCallToActions
        {
            get => _productCallToActions;
            set => SetProperty(ref _productCallToActions, value);
        }

        public string PolicyNumber
        {
            get => _policyNumber;
            set => SetProperty(ref _policyNumber, value);
        }

        public string FundValueTitle
        {
            get => _fundValueTitle;
            set => SetProperty(ref _fundValueTitle, value);
        }
        public string FundValue
        {
            get => _fundValue;
            set => SetProperty(ref _fundValue, value);
        }
        public string YourPayment
        {
            get => _yourPayment;
            set => SetProperty(ref _yourPayment, value);
        }
        public string EmployersPayment
        {
            get => _employersPayment;
            set => SetProperty(ref _employersPayment, value);
        }
        public string ThirdPartyPayment
        {
            get => _thirdPartyPayment;
            set => SetProperty(ref _thirdPartyPayment, value);
        }
        public string SalaryExchangePayment
        {
            get => _salaryExchangePayment;
            set => SetProperty(ref _salaryExchangePayment, value);
        }
        public string ContributionIndexationPersonal
        {
            get => _contributionIndexationPersonal;
            set => SetProperty(ref _contributionIndexationPersonal, value);
        }
        public string ContributionIndexationEmployer
        {
            get => _contributionIndexationEmployer;
            set => SetProperty(ref _contributionIndexationEmployer, value);
        }
        public string GovernmentTaxRelief
        {
            get => _governmentTaxRelief;
            set => SetProperty(ref _governmentTaxRelief, value);
        }
        public string TransferValue
        {
            get => _transferValue;
            set => SetProperty(ref _transferValue, value);
        }
        public string FinalBonus
        {
            get => _finalBonus;
            set => SetProperty(ref _finalBonus, value);
        }
        public string CarryForwardAllowance
        {
            get => _carryForwardAllowance;
            set => SetProperty(ref _carryForwardAllowance, value);
        }
        public string LoyaltyBonus
        {
            get => _loyaltyBonus;
            set => SetProperty(ref _loyaltyBonus, value);
        }
        public string MarketValueReduction
        {
            get => _marketValueReduction;
            set => SetProperty(ref _marketValueReduction, value);
        }
        public string EarlyExitCharge
        {
            get => _earlyExitCharge;
            set => SetProperty(ref _earlyExitCharge, value);
        }
        public string MarketDepreciationDiscount
        {
            get => _marketDepreciationDiscount;
            set => SetProperty(ref _marketDepreciationDiscount, value);
        }

        public string AdvisorCharge
        {
            get => _advisorCharge;
            set => SetProperty(ref _advisorCharge, value);
        }

        public IList<string> NonProtectedRightsFunds
        {
            get => _nonProtectedRightsFunds;
            set => SetProperty(ref _nonProtectedRightsFunds, value);
        }

        public IList<string> FormerProtectedRightsFunds
        {
            get => _formerProtectedRightsFunds;
            set => SetProperty(ref _formerProtectedRightsFunds, value);
        }

        public string SupportPhoneNumber
        {
            get => _supportPhoneNumber;
            set => SetProperty(ref _supportPhoneNumber, value);
        }

        /// <summary>
        /// Each read of the property creates a new command. The int argument is the tapped position
        /// in NonProtectedRightsFunds.
        /// </summary>
        public ICommand NprFundTappedCommand
        {
            get => new NonMvvmCrossCommand<int>(NprFundTapped);
        }

        /// <summary>
        /// Works like NprFundTappedCommand, but uses the former-protected-rights title. The index
        /// is a position in FormerProtectedRightsFunds.
        /// </summary>
        public ICommand FprFundTappedCommand
        {
            get => new NonMvvmCrossCommand<int>(FprFundTapped);
        }
        /// <summary>
        /// Maps nine frequencies to the suffix added after a payment amount. A frequency missing
        /// from this table gets an empty suffix in GetPaymentMode.
        /// </summary>
        private readonly IDictionary<Frequency, string> _frequencyToPaymentModeLookup = new Dictionary<Frequency, string>
            {
                { Frequency.Monthly, ProductDetailStrings.Monthly },
                { Frequency.Yearly, ProductDetailStrings.Yearly },
                { Frequency.Quarterly, ProductDetailStrings.Quarterly },
                { Frequency.Fortnightly, ProductDetailStrings.Fortnightly },
                { Frequency.HalfYearly, ProductDetailStrings.HalfYearly },
                { Frequency.LunarMonthly, ProductDetailStrings.LunarMonthly },
                { Frequency.Weekly, ProductDetailStrings.Weekly },
                { Frequency.BiAnnually, ProductDetailStrings.BiAnnually },
                { Frequency.Termly, ProductDetailStrings.Termly }
            };

        public PensionProductDetailViewModel(IAnalyticsTracker analyticsTracker,
                                             IProductDetailCallToActionBuilder<PensionProduct> pensionDetailCallToActionBuilder,
                                             IProductDiagnosticsOperationService productDiagnosticsOperationService,
                                             IPolicySupportBehavior policySupportBehaviour,
                                             IBasicRepository<Customer> customerRepository,
                                             IUserFeedbackComponent userFeedbackComponent)
            : base(analyticsTracker)
        {
            // This is the default number. For PeltaVia pensions it is replaced when the support
            // lookup succeeds.
            SupportPhoneNumber = PhoneNumberStrings.PensionProductDetailHelpNumber;
            _pensionDetailCallToActionBuilder = pensionDetailCallToActionBuilder;
            _productDiagnosticsOperationService = productDiagnosticsOperationService;
            _policySupportBehaviour = policySupportBehaviour;
            _customerRepository = customerRepository;
            _userFeedbackComponent = userFeedbackComponent;
        }

        public override void ViewIsVisible()
        {
            base.ViewIsVisible();
            // Passes this instance as the survey listener, along with the screen name used for
            // feedback evaluation.
            _userFeedbackComponent.EvaluateUserForFeedback(this, "ProductDetails");
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // Restarts the feedback timer each time the view initializes.
            _userFeedbackComponent.ResetTimer();
        }

        public Task SetUp()
        {
            // The builder gets the popup presenter before any call-to-actions are built, because
            // both the first build and any rebuild after the support lookup use this builder.
            _pensionDetailCallToActionBuilder.SimplePopupPresenter = SimplePopupPresenter;
            PolicyNumber = GetNavigationContext<PolicyNumberNavigationData>().PolicyNumber;
            // Waits synchronously for the cached customer, then takes the first pension whose
            // policy number matches. First throws InvalidOperationException if no pension product
            // has that number.
            _product = _customerRepository.Get<Customer>().GetAwaiter().GetResult().Products?.OfType<PensionProduct>().First(p => p.PolicyNumber == PolicyNumber);

            ReportPage();
            // The order matters here. SetTransferValue reads the FundValue string set by
            // SetFundValue, so swapping these two would base the transfer value on a stale or null
            // fund value.
            SetFundValue();
            SetPayments();
            SetGovernmentTaxRelief();
            SetContributionIndexation();
            SetTransferValue();
            SetAdditions();
            SetDeductions();
            SetFunds();

            // The first build uses the default help number. ProcessPolicySupportResult swaps in
            // the looked-up number and builds the actions again.
            _pensionDetailCallToActionBuilder.ProductHelpPhoneNumber = PhoneNumberStrings.PensionProductDetailHelpNumber;
            _pensionDetailCallToActionBuilder.SimpleNavigator = SimpleNavigator;
            ProductCallToActions = _pensionDetailCallToActionBuilder.GetCallToActions(_product, _product.IsPeltaViaPension()
                                                                                        ? StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPeltaViaPageTag
                                                                                        : StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPageTag);

            // The setters above already raise their own notifications. This call notifies bindings
            // of every property in one pass after all of them are filled.
            RaiseAllPropertiesChanged();

            // The returned task completes only after the contact lookup, which runs only for
            // PeltaVia pensions. For other pensions it completes immediately.
            return GetContactDetails();
        }

        private void ReportPage()
        {
            // The analytics tag is chosen by pension type. The same choice is made for the
            // call-to-action tag, so analytics for this page and its actions stay consistent.
            AnalyticsTracker.ReportAppState(_product.IsPeltaViaPension()
                ? StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPeltaViaPageTag
                : StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPageTag);
            // Marks the view-details diagnostics operation for this product as ended once the
            // product has been found.
            _productDiagnosticsOperationService.ProductOperationEnded(_product, StringResources.AppDynamics.Operations.ProductViewDetailsFormat);
        }

        /// <summary>
        /// For other pensions this method does nothing and its task completes at once. For PeltaVia
        /// pensions it shows a progress dialog, cancels any earlier token, and starts a lookup that
        /// can run for at most the timeout. It dismisses the progress dialog whether or not data
        /// came back. Only a non-null ResultData goes on to processing.
        /// </summary>
        private async Task GetContactDetails()
        {
            if (_product.IsPeltaViaPension())
            {
                SimplePopupPresenter.ShowProgress(SupportStrings.ProgressDialogGettingContactDetails);
                // Signals the token of any lookup still running before the field is replaced by a
                // new token source.
                CancelCurrentRequest();

                _tokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(PolicySupportTimeoutLength));
                var result = await _policySupportBehaviour.GetPolicySupportDetails(_product.PolicyNumber, _tokenSource.Token);
                await SimplePopupPresenter.DismissProgressAsync();
                if (result.ResultData != null)
                {
                    await ProcessPolicySupportResult(result.ResultData);
                }
            }
        }

        /// <summary>
        /// Applies a lookup result only while the current token is not cancelled. If the timeout
        /// has already fired by the time the result arrives, the default number and the original
        /// call-to-actions stay in place.
        /// </summary>
        private async Task ProcessPolicySupportResult(PolicySupportResult result)
        {
            if (!IsRequestCancellationPending())
            {
                await SimplePopupPresenter.DismissProgressAsync();
                SupportPhoneNumber = result.PhoneNumber;
                _pensionDetailCallToActionBuilder.ProductHelpPhoneNumber = SupportPhoneNumber;
                // Rebuilds the call-to-actions so they carry the looked-up number instead of the
                // default one given in SetUp.
                ProductCallToActions = _pensionDetailCallToActionBuilder.GetCallToActions(_product, _product.IsPeltaViaPension()
                                                                                            ? StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPeltaViaPageTag
                                                                                            : StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.PensionDetailPageTag);
            }
        }

        private void CancelCurrentRequest()
        {
            _tokenSource?.Cancel();
        }

        /// <summary>
        /// Returns false when no lookup has started yet. Otherwise it returns true once the current
        /// token has been cancelled, either by its timeout or by CancelCurrentRequest.
        /// </summary>
        private bool IsRequestCancellationPending()
        {
            return _tokenSource?.IsCancellationRequested ?? false;
        }

        /// <summary>
        /// FundValueTitle is set only when the product has a fund value date. Otherwise it keeps
        /// its earlier value, which is null on first setup.
        /// </summary>
        private void SetFundValue()
        {
            if (_product.FundValueDate.HasValue)
            {
                FundValueTitle = string.Format(ProductStrings.FundValueAsAtFormat, _product.FundValueDate.GetProductFormattedDate());
            }

            // A fund value is shown only when the product both says it has one and carries a
            // value. The formatted amount is followed by an asterisk. Otherwise the API error
            // string is shown.
            FundValue = _product.HasFundValue && _product.FundValue.HasValue ? _product.FundValue.Value.ToCurrencyString() + "*" : ProductStrings.ProductApiError;
        }

        /// <summary>
        /// When Payments is null, all four payment strings keep their earlier values. When a
        /// payment type is missing from the list, that property becomes null, because GetPayment
        /// returns null and CreatePaymentString passes null through.
        /// </summary>
        private void SetPayments()
        {
            if (_product.Payments != null)
            {
                var yourPayment = GetPayment(PensionPaymentType.PersonalContribution);
                var employersPayment = GetPayment(PensionPaymentType.EmployerContribution);
                var thirdPartyPayment = GetPayment(PensionPaymentType.ThirdPartyContribution);
                var salaryExchangePayment = GetPayment(PensionPaymentType.SalaryExchangeContribution);

                YourPayment = CreatePaymentString(yourPayment);
                EmployersPayment = CreatePaymentString(employersPayment);
                ThirdPartyPayment = CreatePaymentString(thirdPartyPayment);
                SalaryExchangePayment = CreatePaymentString(salaryExchangePayment);
            }
        }

        private void SetGovernmentTaxRelief()
        {
            if (_product.Payments != null)
            {
                // Tax relief comes only from the first employer contribution that is flagged as
                // having relief and has a nonzero amount. If no payment qualifies,
                // GovernmentTaxRelief becomes null.
                var governmentTaxRelief = _product.Payments?.FirstOrDefault(p => p.PaymentType == PensionPaymentType.EmployerContribution && p.HasTaxRelief && p.TaxRelief != decimal.Zero);
                GovernmentTaxRelief = governmentTaxRelief?.TaxRelief.ToCurrencyString();
            }
        }

        private void SetContributionIndexation()
        {
            // Indexation is filled only for PeltaVia pensions and stays null for all others.
            if (_product.Payments != null && _product.IsPeltaViaPension())
            {
                ContributionIndexationPersonal = _product.Payments?.FirstOrDefault(p => p.PaymentType == PensionPaymentType.PersonalContribution)?.Indexation;
                ContributionIndexationEmployer = _product.Payments?.FirstOrDefault(p => p.PaymentType == PensionPaymentType.EmployerContribution)?.Indexation;
            }
        }

        /// <summary>
        /// Returns the first payment of the requested type, or null when there is none. Any later
        /// payments of the same type are ignored.
        /// </summary>
        private PensionPayment GetPayment(PensionPaymentType type)
        {
            return _product.Payments?.FirstOrDefault(p => p.PaymentType == type);
        }

        private void SetTransferValue()
        {
            var transferValue = _product.TransferValueBreakdown?.TransferValue;
            // The fund value counts as usable unless it is blank or equals the unavailable string,
            // compared case-insensitively.
            var fundValueValid = FundValue.IsNotNullOrWhitespace() && !string.Equals(FundValue, ErrorStrings.Unavailable, StringComparison.OrdinalIgnoreCase);
            // The transfer value shows Unavailable when the fund value is unusable, when there is
            // no transfer breakdown, or when the breakdown has no transfer value. Otherwise it
            // shows the formatted amount.
            TransferValue = !fundValueValid
                ? ErrorStrings.Unavailable
                : transferValue?.ToCurrencyString() ?? ErrorStrings.Unavailable;
        }

        /// <summary>
        /// Zero additions are skipped, so their properties stay null instead of showing a zero
        /// amount. The same holds when the breakdown or its additions are null.
        /// </summary>
        private void SetAdditions()
        {
            var additions = _product.TransferValueBreakdown?.Additions;

            if (additions != null)
            {
                if (additions.FinalBonus != decimal.Zero)
                {
                    FinalBonus = additions.FinalBonus.ToCurrencyString();
                }

                if (additions.CarryForwardAllowance != decimal.Zero)
                {
                    CarryForwardAllowance = additions.CarryForwardAllowance.ToCurrencyString();
                }

                if (additions.LoyaltyBonus != decimal.Zero)
                {
                    LoyaltyBonus = additions.LoyaltyBonus.ToCurrencyString();
                }
            }
        }

        /// <summary>
        /// Nonzero deductions are stored as positive numbers and negated before formatting. For
        /// example, an early exit charge of 25 is formatted from -25. Zero deductions leave their
        /// properties null.
        /// </summary>
        private void SetDeductions()
        {
            var deductions = _product.TransferValueBreakdown?.Deductions;

            if (deductions != null)
            {
                // Get the negative equivalent as it's a deduction
                if (deductions.MarketValueReduction != decimal.Zero)
                {
                    MarketValueReduction = (-deductions.MarketValueReduction).ToCurrencyString();
                }

                if (deductions.EarlyExitCharge != decimal.Zero)
                {
                    EarlyExitCharge = (-deductions.EarlyExitCharge).ToCurrencyString();
                }

                if (deductions.MarketDepreciationDiscount != decimal.Zero)
                {
                    MarketDepreciationDiscount = (-deductions.MarketDepreciationDiscount).ToCurrencyString();
                }

                if (deductions.AdviserCharge != decimal.Zero)
                {
                    AdvisorCharge = (-deductions.AdviserCharge).ToCurrencyString();
                }
            }
        }

        /// <summary>
        /// When Funds is not null, the non-protected list is always replaced. The former
        /// protected-rights list is replaced only when the product flags that it has such funds.
        /// Otherwise that list keeps its earlier value, which starts as an empty list.
        /// </summary>
        private void SetFunds()
        {
            var funds = _product.Funds;

            if (funds != null)
            {
                NonProtectedRightsFunds = GetFundNames(funds.NonProtectedRightsFunds);

                if (funds.HasFormerProtectedRightsFunds)
                {
                    FormerProtectedRightsFunds = GetFundNames(funds.FormerProtectedRightsFunds);
                }
            }
        }

        /// <summary>
        /// Funds with null or empty names are dropped, so positions in the returned list shift past
        /// any such fund. A null fund list gives an empty list.
        /// </summary>
        private IList<string> GetFundNames(IList<PensionFund> funds)
        {
            return funds?.Where(f => f.Name.IsNotNullOrEmpty()).Select(f => f.Name).ToList() ?? new List<string>();
        }

        /// <summary>
        /// Sends the policy number, tapped position, title and current support number to the fund
        /// detail screen, encoded as a dictionary. The action tag follows the same PeltaVia choice
        /// as the page tag.
        /// </summary>
        private void NavigateToFundDetail(string viewTitle, int index)
        {
            var navigationData = new FundDetailNavigationData
            {
                PolicyNumber = _policyNumber,
                FundIndex = index,
                Title = viewTitle,
                SupportPhoneNumber = SupportPhoneNumber
            };
            var actionTag = _product.IsPeltaViaPension() ? StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.FundDetailPeltaViaActionTag : StringResources.Analytics.Products.Detail.Pension.PensionDetailTags.FundDetailActionTag;
            AnalyticsTracker.ReportUserAction(actionTag);

            SimpleNavigator.NavigateTo<FundDetailViewModel>(navigationData.EncodeIntoDictionary());
        }

        /// <summary>
        /// For example, a monthly payment gives the formatted gross amount followed by the monthly
        /// suffix. A null payment gives null.
        /// </summary>
        private string CreatePaymentString(PensionPayment payment)
        {
            string paymentString = null;

            if (payment != null)
            {
                paymentString = payment.GrossAmount.ToCurrencyString() + GetPaymentMode(payment.PaymentFrequency);
            }

            return paymentString;
        }

        /// <summary>
        /// Returns an empty string for a frequency that is not in the lookup table, so the amount
        /// is shown without a suffix.
        /// </summary>
        private string GetPaymentMode(Frequency frequency)
        {
            string paymentMode;

            if (!_frequencyToPaymentModeLookup.TryGetValue(frequency, out paymentMode))
            {
                paymentMode = string.Empty;
            }

            return paymentMode;
        }

        private void NprFundTapped(int index)
        {
            NavigateToFundDetail(ViewTitleStrings.NonProtectedRightsFundDetailTitle, index);
        }

        private void FprFundTapped(int index)
        {
            NavigateToFundDetail(ViewTitleStrings.FormerProtectedRightsFundDetailTitle, index);
        }

        /// <summary>
        /// Called by the feedback component when it shows a survey. It records a fixed analytics
        /// action.
        /// </summary>
        public void OnSurveyShown(string viewName)
        {
            AnalyticsTracker.ReportUserAction(StringResources.Analytics.PensionTags.QualtricsTag);
        }
    }
}
