/*
 * Builds the element lists of the one-off payment screens, which share one SinglePaymentSession
 * through the synchronous repository. SinglePaymentDetails enters and validates the amount,
 * employment and fund source; the allocation screens show or edit fund shares, which must total
 * 100; the submit screen records the payment method; and the pay screens send the request to the
 * insurer, then show bank details or open the card page. Each SetUp replaces ElementSections as a
 * whole, and several block on service calls with GetAwaiter().GetResult(). The earlier screens
 * must store the amount, relief, method and shares before the request screens build their payload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Application.Support.Configuration;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    /// <summary>
    /// The payment's details as both payment routes ask for them: the amount (within the pension's
    /// smallest and largest one-off payment), the customer's employment and where the money comes
    /// from. Complete details go into the payment session, tax relief added to an eligible payment.
    /// </summary>
    public class SinglePaymentDetails
    {
        /// <summary>
        /// A quarter of the paid amount is added as relief: 200.00 gives 50.00, rounded to pence in
        /// Store.
        /// </summary>
        public const decimal TaxReliefRate = 0.25m;
        /// <summary>
        /// Fixes parsing and currency formatting to UK conventions whatever the device's culture,
        /// so the £ sign and comma grouping behave the same on every device.
        /// </summary>
        public static readonly CultureInfo Uk = new CultureInfo("en-GB");

        private readonly ISynchronousBasicRepository<SinglePaymentSession> _sessionRepository;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// May be null, which turns off the range check and removes the range hint.
        /// </summary>
        private readonly ValidationCriteria _criteria;

        public SinglePaymentDetails(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, ISimplePopupPresenter popupPresenter, ValidationCriteria criteria)
        {
            _sessionRepository = sessionRepository;
            _popupPresenter = popupPresenter;
            _criteria = criteria;
            // The session is read once here to fill in the fields; Store reads it again when
            // saving.
            var session = sessionRepository.Get<SinglePaymentSession>();
            // A stored amount of zero or less leaves the field empty instead of showing 0.
            Amount = new ElementTextInputViewModel(PensionPaymentStrings.Amount, session.PaymentAmount > 0 ? session.PaymentAmount.ToString(Uk) : null, RangeText()) { DataContext = "Amount" };
            // Eligibility is read at construction; when the session is not eligible there is no
            // relief element at all (null).
            TaxReliefAdded = session.IsEligibleForTaxRelief ? new ElementTextViewModel(PensionPaymentStrings.TaxReliefAdded, ElementTextStyle.Body) : null;
            // The current session value becomes the picker's selection, so earlier choices are
            // still there when the customer comes back to the screen.
            Employment = Picker(PensionPaymentStrings.EmploymentStatus, PensionPaymentStrings.EmploymentStatuses, SinglePaymentDetailsEventType.EmploymentStatus, session.EmploymentStatus);
            FundSource = Picker(PensionPaymentStrings.FundSource, PensionPaymentStrings.FundSources, SinglePaymentDetailsEventType.FundSource, session.FundSource);
        }

        /// <summary>A picker opened: which one.</summary>
        public event Action<SinglePaymentDetailsEventType> PickerOpened;

        public ElementTextInputViewModel Amount { get; }
        public ElementTextViewModel TaxReliefAdded { get; }
        public ElementPickerWithTextAndIconViewModel Employment { get; }
        public ElementPickerWithTextAndIconViewModel FundSource { get; }

        /// <summary>
        /// Currency format in UK culture; for example 1250.5 gives £1,250.50.
        /// </summary>
        public static string Pounds(decimal amount) => amount.ToString("C", Uk);

        /// <summary>The details in the payment session when they are complete (true); else what is wrong is shown.</summary>
        public bool Store()
        {
            // Clears any earlier error first, so a corrected amount shows no stale message.
            Amount.ErrorText = null;
            // Accepts surrounding spaces, a leading £ and comma grouping, so '£1,250.50' parses to
            // 1250.50. Null or empty text, zero, negative amounts and more than two decimal places
            // all fail; 10.005 fails because it rounds to 10.01, which differs from the entered
            // value.
            if (!decimal.TryParse(Amount.Text?.Trim().TrimStart('£'), NumberStyles.Number, Uk, out var amount) || amount <= 0 || decimal.Round(amount, 2) != amount)
            {
                Amount.ErrorText = PensionPaymentStrings.AmountRequired;
                return false;
            }

            // Both bounds are inclusive: with limits of 50 and 10000, 50 passes and 49.99 fails,
            // and the range text is shown as the error.
            if (_criteria != null && (amount < _criteria.MinimumAmount || amount > _criteria.MaximumAmount))
            {
                Amount.ErrorText = RangeText();
                return false;
            }

            // Both pickers need a choice; the alert's Ok action carries a null command.
            if (Employment.SelectedText == null || FundSource.SelectedText == null)
            {
                _popupPresenter.ShowAlert(new AlertViewModel
                {
                    Title = PensionPaymentStrings.DetailsMissingTitle,
                    Message = PensionPaymentStrings.DetailsMissingMessage,
                    NeutralAction = Tuple.Create(PensionPaymentStrings.Ok, (IAsyncCommand)null)
                });
                return false;
            }

            // Reached only once every check has passed, so this method never leaves the session
            // partly updated.
            var session = _sessionRepository.Get<SinglePaymentSession>();
            session.PaymentAmount = amount;
            // Rounded to pence: 123.45 × 0.25 = 30.8625, which gives 30.86. Ineligible sessions
            // store 0, so later totals add nothing.
            session.TaxReliefAmount = session.IsEligibleForTaxRelief ? decimal.Round(amount * TaxReliefRate, 2) : 0m;
            session.EmploymentStatus = Employment.SelectedText;
            session.FundSource = FundSource.SelectedText;
            _sessionRepository.Update(session);
            return true;
        }

        /// <summary>
        /// Null when there are no criteria, so the amount field gets no hint.
        /// </summary>
        private string RangeText() =>
            _criteria == null ? null : string.Format(PensionPaymentStrings.AmountRangeFormat, Pounds(_criteria.MinimumAmount), Pounds(_criteria.MaximumAmount));

        private ElementPickerWithTextAndIconViewModel Picker(string title, string options, SinglePaymentDetailsEventType eventType, string selected)
        {
            // Assigned null first because the option lambdas refer to picker, and C# does not
            // allow a local to be read inside its own initializer.
            ElementPickerWithTextAndIconViewModel picker = null;
            picker = new ElementPickerWithTextAndIconViewModel(title, PensionPaymentStrings.Choose, new NonMvvmCrossAsyncCommand(() =>
            {
                // Raised before the sheet appears and names the picker that opened.
                PickerOpened?.Invoke(eventType);
                _popupPresenter.ShowSheet(new SheetViewModel
                {
                    SheetOptions = options.Split('|').Select(option => new SheetOptionViewModel
                    {
                        OptionType = SheetOptionType.Neutral,
                        OptionAction = Tuple.Create(option, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                        {
                            // Choosing an option only sets the text; Store copies it into the
                            // session later.
                            picker.SelectedText = option;
                            return Task.CompletedTask;
                        }))
                    }).ToList()
                });
                return Task.CompletedTask;
            }), selectedText: selected) { DataContext = title };
            return picker;
        }
    }

    /// <summary>
    /// What the screens of a Unisure one-off payment share: the payment session, amounts in pounds
    /// and the funds the payment goes to.
    /// </summary>
    public abstract class SinglePaymentChildViewModel : ElementSectionsChildViewModel
    {
        protected SinglePaymentChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
        {
            SessionRepository = sessionRepository;
        }

        protected ISynchronousBasicRepository<SinglePaymentSession> SessionRepository { get; }

        /// <summary>
        /// Reads the repository on every access, so code that changes and saves the session keeps
        /// one copy in a local until it calls Update.
        /// </summary>
        protected SinglePaymentSession Session => SessionRepository.Get<SinglePaymentSession>();

        protected static string Pounds(decimal amount) => SinglePaymentDetails.Pounds(amount);

        /// <summary>
        /// Only funds with a share above zero appear, since a null share compares as false; a share
        /// of 60 shows as '60%'.
        /// </summary>
        protected IEnumerable<ElementViewModel> FundRows() =>
            Session.FundAllocations.Where(f => f.SuggestedAllocation > 0).Select(f => new ElementTitleValueWithActionViewModel(f.Name, f.SuggestedAllocation + "%", null, null));

        /// <summary>
        /// Null when there is no command, so callers can pass a null need-help command and get no
        /// link.
        /// </summary>
        protected static ElementActionViewModel NeedHelp(IAsyncCommand<string> needHelpCommand) =>
            needHelpCommand == null ? null : new ElementActionViewModel(needHelpCommand, CallToActionStyleType.Link, PensionPaymentStrings.NeedHelp) { DataContext = "NeedHelp" };

        protected static ElementActionViewModel Continue(IAsyncCommand<string> command, string text) =>
            new ElementActionViewModel(command, CallToActionStyleType.Primary, text) { DataContext = "Continue" };
    }

    /// <summary>
    /// The payment's details (SinglePaymentDetails); the tax relief the insurer claims is added to
    /// the amount.
    /// </summary>
    public class SinglePaymentInAppDetailUnisureChildViewModel : SinglePaymentChildViewModel, ISinglePaymentInAppDetailUnisureChildViewModel, ISinglePaymentDetailsMyMoneyChildViewModel
    {
        private readonly IPensionService _pensionService;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// Created again by each SetUp; the continue button validates through it.
        /// </summary>
        private SinglePaymentDetails _details;
        private IAsyncCommand<string> _continueCommand;

        public SinglePaymentInAppDetailUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService, ISimplePopupPresenter popupPresenter)
            : base(sessionRepository)
        {
            _pensionService = pensionService;
            _popupPresenter = popupPresenter;
        }

        public event EventHandler<SinglePaymentDetailsEventType> OnUserEvent;

        public void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            _continueCommand = continueCommand;
            // Uses the session's criteria when present; otherwise it fetches them by policy number
            // and blocks until the service answers. An answer without data leaves the criteria
            // null, and only the positive and pence checks then apply.
            _details = new SinglePaymentDetails(SessionRepository, _popupPresenter,
                Session.ValidationCriteria ?? _pensionService.GetValidationCriteria(Session.PensionProduct.PolicyNumber).GetAwaiter().GetResult().ResultData?.ValidationCriteria);
            // Passes on which picker opened as this screen's user event.
            _details.PickerOpened += eventType => OnUserEvent?.Invoke(this, eventType);
            // The continue button runs Store first and moves on, with a null parameter, only if
            // Store returns true; otherwise the screen stays, showing its errors.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Details",
                    new ElementTextViewModel(PensionPaymentStrings.DetailsHeader, ElementTextStyle.Heading1),
                    _details.Amount,
                    _details.TaxReliefAdded,
                    _details.Employment,
                    _details.FundSource,
                    Continue(new NonMvvmCrossAsyncCommand<string>(_ => _details.Store() ? _continueCommand.ExecuteAsync(null) : Task.CompletedTask), PensionPaymentStrings.Next),
                    NeedHelp(needHelpCommand))
            };
        }
    }

    /// <summary>The payment goes to the pension's managed fund, as the insurer holds it.</summary>
    public class SinglePaymentFundAllocationUnisureManagedChildViewModel : SinglePaymentChildViewModel, ISinglePaymentFundAllocationUnisureManagedChildViewModel, ISinglePaymentFundAllocationMyMoneyManagedChildViewModel
    {
        public SinglePaymentFundAllocationUnisureManagedChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public event EventHandler<SinglePaymentFundAllocationEventArgs> OnUserEvent;

        public void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            // Heading, then the managed explanation, the fund rows, a continue button that moves
            // on without any check, and the need-help link.
            var list = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionPaymentStrings.AllocationHeader, ElementTextStyle.Heading1),
                new ElementTextViewModel(PensionPaymentStrings.ManagedAllocation, ElementTextStyle.Body)
            };
            list.AddRange(FundRows());
            list.Add(Continue(continueCommand, PensionPaymentStrings.Next));
            // Need help is wrapped so that CallUs is raised before the caller's command runs with
            // the same parameter; a null command gives no link.
            list.Add(NeedHelp(needHelpCommand == null ? null : new NonMvvmCrossAsyncCommand<string>(s =>
            {
                OnUserEvent?.Invoke(this, new SinglePaymentFundAllocationEventArgs(SinglePaymentFundAllocationEventType.CallUs));
                return needHelpCommand.ExecuteAsync(s);
            })));
            ElementSections = new List<ElementSectionViewModel> { CreateSection("Allocation", list.ToArray()) };
        }
    }

    /// <summary>
    /// The funds the customer chose and each one's share of the payment, which the edit screen
    /// changes; the shares must add up to 100% to go on.
    /// </summary>
    public class SinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel : SinglePaymentChildViewModel, ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel
    {
        private IAsyncCommand<string> _continueCommand;
        private IAsyncCommand<string> _needHelpCommand;
        private IAsyncCommand _editCommand;
        private ElementTextViewModel _error;

        public SinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public event EventHandler<SinglePaymentFundAllocationEventArgs> UserEvent;

        /// <summary>
        /// The commands are kept for the rebuilds that UpdateFundAllocations does after the edit
        /// screen.
        /// </summary>
        public void SetUp(IAsyncCommand<string> continueCommand, IAsyncCommand<string> needHelpCommand, IAsyncCommand editCommand, FundAllocationElementActionTags actionTags)
        {
            _continueCommand = continueCommand;
            _needHelpCommand = needHelpCommand;
            _editCommand = editCommand;
            UpdateFundAllocations();
        }

        /// <summary>
        /// Rebuilds the whole section from the current session, so shares changed on the edit
        /// screen appear and an earlier total error is dropped.
        /// </summary>
        public void UpdateFundAllocations()
        {
            _error = null;
            var list = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionPaymentStrings.AllocationHeader, ElementTextStyle.Heading1),
                new ElementTextViewModel(PensionPaymentStrings.ChooseYourOwnAllocation, ElementTextStyle.Body)
            };
            list.AddRange(FundRows());
            // The edit link runs the edit command given to SetUp.
            list.Add(CreateAction(PensionPaymentStrings.EditAllocation, () => _editCommand.ExecuteAsync(), "Edit", CallToActionStyleType.Link));
            list.Add(Continue(new NonMvvmCrossAsyncCommand<string>(Next), PensionPaymentStrings.Next));
            list.Add(NeedHelp(_needHelpCommand == null ? null : new NonMvvmCrossAsyncCommand<string>(s =>
            {
                UserEvent?.Invoke(this, new SinglePaymentFundAllocationEventArgs(SinglePaymentFundAllocationEventType.CallUs));
                return _needHelpCommand.ExecuteAsync(s);
            })));
            ElementSections = new List<ElementSectionViewModel> { CreateSection("Allocation", list.ToArray()) };
        }

        private Task Next(string s)
        {
            // Null shares count as 0; for example 60, 30 and null total 90.
            var total = Session.FundAllocations.Sum(f => f.SuggestedAllocation ?? 0);
            // Any total other than 100 adds an error naming that total, such as 90, and does not
            // continue.
            if (total != 100)
            {
                var sections = ElementSections;
                // Position 2 comes after the heading and explanation in the list that
                // UpdateFundAllocations builds.
                sections[0].ElementCollections[0].Elements.Insert(2, new ElementTextViewModel(string.Format(PensionPaymentStrings.AllocationNotHundredFormat, total), ElementTextStyle.Regular16SecondaryError));
                // A new list is assigned so that the ElementSections setter runs again for the
                // changed content.
                ElementSections = new List<ElementSectionViewModel>(sections);
                return Task.CompletedTask;
            }

            // Only a total of exactly 100 reaches the continue command, which gets the tapped
            // parameter.
            return _continueCommand.ExecuteAsync(s);
        }
    }

    /// <summary>
    /// Each fund's share of the payment as a whole percentage (0 leaves a fund out); the shares must
    /// add up to 100% before they replace the session's allocation.
    /// </summary>
    public class SinglePaymentEditFundAllocationUnisureChildViewModel : SinglePaymentChildViewModel, ISinglePaymentEditFundAllocationUnisureChildViewModel
    {
        /// <summary>
        /// One input per open fund, in the order of the funds list that Confirm uses.
        /// </summary>
        private IList<ElementTextInputViewModel> _shares;
        private ElementTextViewModel _total;

        public SinglePaymentEditFundAllocationUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public void SetUp(IAsyncCommand confirmCommand, string fundInfoTappedActionTag)
        {
            // Soft-closed funds get no input, so their stored shares are never shown or changed
            // here and do not count toward the 100.
            var funds = Session.FundAllocations.Where(f => !f.IsSoftClosed).ToList();
            // Each input starts at the fund's current share ('0' when there is none) and is tagged
            // with the fund code.
            _shares = funds.Select(f => new ElementTextInputViewModel(f.Name, (f.SuggestedAllocation ?? 0).ToString()) { DataContext = f.Code }).ToList();
            // Empty until a total other than 100 is confirmed.
            _total = new ElementTextViewModel(string.Empty, ElementTextStyle.Regular16SecondaryError);
            var list = new List<ElementViewModel> { new ElementTextViewModel(PensionPaymentStrings.EditAllocationHeader, ElementTextStyle.Heading1) };
            list.AddRange(_shares);
            list.Add(_total);
            // Confirm receives the same funds list, so inputs and funds match by position.
            list.Add(CreateAction(PensionPaymentStrings.ConfirmAllocation, () => Confirm(funds, confirmCommand), "Confirm"));
            ElementSections = new List<ElementSectionViewModel> { CreateSection("EditAllocation", list.ToArray()) };
        }

        private Task Confirm(IList<Fund> funds, IAsyncCommand confirmCommand)
        {
            var values = new List<int>();
            foreach (var share in _shares)
            {
                // After trimming, each input must be a whole number from 0 to 100; '12.5', '-1',
                // '101' or a blank input gets the invalid-share error, which clears again once the
                // entry is valid.
                share.ErrorText = int.TryParse(share.Text?.Trim(), out var value) && value >= 0 && value <= 100 ? null : PensionPaymentStrings.ShareInvalid;
                // Invalid inputs count as 0 so that positions still line up with the funds.
                values.Add(share.ErrorText == null ? value : 0);
            }

            // Any invalid input stops here and leaves the total message unchanged.
            if (_shares.Any(s => s.ErrorText != null))
            {
                return Task.CompletedTask;
            }

            // Valid shares of 50, 30 and 10 total 90; that total is shown and nothing is saved.
            if (values.Sum() != 100)
            {
                _total.Text = string.Format(PensionPaymentStrings.AllocationNotHundredFormat, values.Sum());
                return Task.CompletedTask;
            }

            var session = Session;
            // Writes the shares back by position: values[index] came from the input built for
            // funds[index].
            for (var index = 0; index < funds.Count; index++)
            {
                funds[index].SuggestedAllocation = values[index];
            }

            SessionRepository.Update(session);
            // Runs only when all shares are valid and total 100.
            return confirmCommand.ExecuteAsync();
        }
    }

    /// <summary>
    /// What the customer is about to pay (the amount, the tax relief added and the funds) and how:
    /// by debit card or by bank transfer.
    /// </summary>
    public class SinglePaymentSubmitUnisureChildViewModel : SinglePaymentChildViewModel, ISinglePaymentSubmitUnisureChildViewModel
    {
        public SinglePaymentSubmitUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public event EventHandler<SinglePaymentSubmitEventType> OnUserEvent;

        public void SetUp(IAsyncCommand continueCommand, IAsyncCommand<string> needHelpCommand)
        {
            var session = Session;
            // Total paid in is the amount plus the relief, so 100.00 and 25.00 show £125.00. An
            // ineligible session adds its stored 0, and its relief row is null.
            var list = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionPaymentStrings.SubmitHeader, ElementTextStyle.Heading1),
                new ElementTitleValueWithActionViewModel(PensionPaymentStrings.YouPay, Pounds(session.PaymentAmount), null, null),
                session.IsEligibleForTaxRelief ? new ElementTitleValueWithActionViewModel(PensionPaymentStrings.TaxRelief, Pounds(session.TaxReliefAmount), null, null) : null,
                new ElementTitleValueWithActionViewModel(PensionPaymentStrings.TotalPaidIn, Pounds(session.PaymentAmount + session.TaxReliefAmount), null, null)
            };
            list.AddRange(FundRows());
            list.Add(CreateAction(PensionPaymentStrings.PayByCard, () => Pay(PaymentMethod.DebitCard, continueCommand), "DebitCard"));
            list.Add(CreateAction(PensionPaymentStrings.PayByBankTransfer, () => Pay(PaymentMethod.BACS, continueCommand), "BACS", CallToActionStyleType.Tertiary));
            list.Add(NeedHelp(needHelpCommand));
            // Null rows, such as an absent relief row or need-help link, are dropped before the
            // section is made.
            ElementSections = new List<ElementSectionViewModel> { CreateSection("Submit", list.Where(e => e != null).ToArray()) };
        }

        /// <summary>
        /// Records the method on the session before moving on, because RequestPayment sends it and
        /// the complete screen words its message by it.
        /// </summary>
        private Task Pay(PaymentMethod method, IAsyncCommand continueCommand)
        {
            var session = Session;
            session.PaymentMethod = method;
            SessionRepository.Update(session);
            return continueCommand.ExecuteAsync();
        }
    }

    /// <summary>
    /// Sends the payment request of the session to the insurer for the chosen method; the answer
    /// (or why there is none) is what the pay screens show.
    /// </summary>
    public abstract class SinglePaymentRequestChildViewModel : SinglePaymentChildViewModel
    {
        private readonly IPensionService _pensionService;

        protected SinglePaymentRequestChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService)
            : base(sessionRepository)
        {
            _pensionService = pensionService;
        }

        /// <summary>
        /// Builds the payload from the session at call time: enums are sent as their names, such as
        /// BACS, and only funds with a share above zero are sent, as code and share pairs. Returns
        /// the answer's data, which callers test for null.
        /// </summary>
        protected async Task<SinglePaymentRequestResult> RequestPayment()
        {
            var session = Session;
            // ConfigureAwait(false) lets the rest of the method run off the calling context, which
            // matters because the pay screens block on this task in SetUp.
            var result = await _pensionService.RequestSinglePayment(session.PensionProduct.PolicyNumber, new
            {
                session.PaymentAmount,
                PaymentMethod = session.PaymentMethod.ToString(),
                session.TaxReliefAmount,
                session.EmploymentStatus,
                session.FundSource,
                InvestmentApproach = session.InvestmentApproach.ToString(),
                Funds = session.FundAllocations.Where(f => f.SuggestedAllocation > 0).Select(f => new { f.Code, f.SuggestedAllocation })
            }).ConfigureAwait(false);
            return result.ResultData;
        }

        /// <summary>
        /// Shown in place of the body when the answer lacks bank details or a card page address.
        /// </summary>
        protected static ElementTextViewModel RequestFailed() =>
            new ElementTextViewModel(PensionPaymentStrings.RequestFailed, ElementTextStyle.Regular16SecondaryError);
    }

    /// <summary>
    /// The bank transfer to make: the insurer's account and the payment's own reference.
    /// </summary>
    public class SinglePaymentBacsPayUnisureChildViewModel : SinglePaymentRequestChildViewModel, ISinglePaymentBacsPayUnisureChildViewModel
    {
        public SinglePaymentBacsPayUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService)
            : base(sessionRepository, pensionService)
        {
        }

        public void SetUp(IAsyncCommand<string> doneCommand, IAsyncCommand<string> needHelpCommand)
        {
            // Blocks until the insurer answers; a null answer, or one without bank details, shows
            // only the failure text and the need-help link, with no Done button.
            var request = RequestPayment().GetAwaiter().GetResult();
            var bank = request?.BankDetails;
            // The amount shown is the one in the answer, not the session's. The reference is built
            // from the answer's ReferenceFormat: '{PolicyNumber}/{Reference}' with policy P1 and
            // reference R9 gives 'P1/R9', and with no format the reference alone is shown.
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Bacs",
                    new ElementTextViewModel(PensionPaymentStrings.BacsHeader, ElementTextStyle.Heading1),
                    bank == null ? RequestFailed() : new ElementTextViewModel(string.Format(PensionPaymentStrings.BacsBodyFormat, Pounds(request.PaymentAmount)), ElementTextStyle.Body),
                    bank == null ? null : new ElementTitleValueWithActionViewModel(PensionPaymentStrings.AccountName, bank.AccountName, null, null),
                    bank == null ? null : new ElementTitleValueWithActionViewModel(PensionPaymentStrings.SortCode, bank.SortCode, null, null),
                    bank == null ? null : new ElementTitleValueWithActionViewModel(PensionPaymentStrings.AccountNumber, bank.AccountNumber, null, null),
                    bank == null ? null : new ElementTitleValueWithActionViewModel(PensionPaymentStrings.PaymentReference,
                        (bank.ReferenceFormat ?? "{Reference}").Replace("{PolicyNumber}", Session.PensionProduct.PolicyNumber).Replace("{Reference}", request.Reference), null, null),
                    bank == null ? null : Continue(doneCommand, PensionPaymentStrings.Done),
                    NeedHelp(needHelpCommand))
            };
        }
    }

    /// <summary>
    /// The card payment: the insurer's payment page opens in the phone's browser, and the page hands the
    /// customer back through the app's payment link (CardPaymentConfiguration.RedirectUrl) with the
    /// payment's reference and result. A payment taken moves on; any other result is told here.
    /// </summary>
    public class SinglePaymentCardPayUnisureChildViewModel : SinglePaymentRequestChildViewModel, ISinglePaymentCardPayUnisureChildViewModel
    {
        /// <summary>
        /// The result value that means the payment was taken, compared ignoring case.
        /// </summary>
        private const string TakenResult = "authorised";

        private readonly IWebNavigator _webNavigator;
        private readonly IEventBus _eventBus;
        private readonly CardPaymentConfiguration _cardPaymentConfiguration;
        /// <summary>
        /// The open subscription to app links; there is at most one, and it is disposed when a
        /// matching link arrives or the page is opened again.
        /// </summary>
        private IDisposable _redirects;
        /// <summary>
        /// The insurer's answer; its reference ties returning links to this payment.
        /// </summary>
        private SinglePaymentRequestResult _request;
        private IAsyncCommand<string> _paymentTakenCommand;

        public SinglePaymentCardPayUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService,
            IWebNavigator webNavigator, IEventBus eventBus, CardPaymentConfiguration cardPaymentConfiguration)
            : base(sessionRepository, pensionService)
        {
            _webNavigator = webNavigator;
            _eventBus = eventBus;
            _cardPaymentConfiguration = cardPaymentConfiguration;
        }

        public event EventHandler<SinglePaymentCardPayEventType> UserEvent;

        public void SetUp(IAsyncCommand<string> paymentTakenCommand)
        {
            _paymentTakenCommand = paymentTakenCommand;
            // Blocks for the insurer's answer; without a card page address the screen shows the
            // failure text and no Pay Now button.
            _request = RequestPayment().GetAwaiter().GetResult();
            Show(null);
        }

        /// <summary>
        /// Rebuilds the section; a non-null error adds a line under the body, and Pay Now stays so
        /// the customer can try again.
        /// </summary>
        private void Show(string error)
        {
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Card",
                    new ElementTextViewModel(PensionPaymentStrings.CardHeader, ElementTextStyle.Heading1),
                    _request?.CardPaymentUrl == null ? RequestFailed() : new ElementTextViewModel(string.Format(PensionPaymentStrings.CardBodyFormat, Pounds(_request.PaymentAmount)), ElementTextStyle.Body),
                    error == null ? null : new ElementTextViewModel(error, ElementTextStyle.Regular16SecondaryError),
                    _request?.CardPaymentUrl == null ? null : CreateAction(PensionPaymentStrings.PayNow, OpenPaymentPage, "PayNow"))
            };
        }

        private Task OpenPaymentPage()
        {
            UserEvent?.Invoke(this, SinglePaymentCardPayEventType.TapSubmitPayment);
            // Drops any earlier subscription, so repeated taps leave one listener and each return
            // is handled once.
            _redirects?.Dispose();
            // Subscribed before the browser opens, so the listener is in place before the return
            // link can arrive.
            _redirects = _eventBus.Connect<AppUriInvokedEvent>(IsThisPaymentsRedirect, OnRedirect);
            _webNavigator.OpenUrlExternally(_request.CardPaymentUrl);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Matches only links that start with the configured redirect address (ignoring case) and
        /// whose reference value equals this answer's reference exactly; any other link, including
        /// one for an earlier payment, is ignored.
        /// </summary>
        private bool IsThisPaymentsRedirect(AppUriInvokedEvent e) =>
            e.Uri != null && e.Uri.AbsoluteUri.StartsWith(_cardPaymentConfiguration.RedirectUrl, StringComparison.OrdinalIgnoreCase)
            && Query(e.Uri, "reference") == _request.Reference;

        private void OnRedirect(AppUriInvokedEvent e)
        {
            // Unsubscribes first, so a single return is handled only once.
            _redirects?.Dispose();
            _redirects = null;
            // For example, result=Authorised counts as taken; any other or missing result is
            // treated as declined.
            if (string.Equals(Query(e.Uri, "result"), TakenResult, StringComparison.OrdinalIgnoreCase))
            {
                // Moves on with the payment reference; the command's task is not awaited.
                _paymentTakenCommand.ExecuteAsync(_request.Reference);
                return;
            }

            UserEvent?.Invoke(this, SinglePaymentCardPayEventType.PaymentDeclinedError);
            Show(PensionPaymentStrings.CardDeclined);
        }

        /// <summary>
        /// Finds a query parameter by its exact name and returns its first value unescaped, or
        /// null: '?reference=AB%2012&amp;result=ok' gives 'AB 12' for reference. Only the first '='
        /// splits a pair, so values may contain '='.
        /// </summary>
        private static string Query(Uri uri, string name) =>
            uri.Query.TrimStart('?').Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2 && p[0] == name).Select(p => Uri.UnescapeDataString(p[1])).FirstOrDefault();
    }

    /// <summary>The payment made: what was paid and the tax relief to come.</summary>
    public class SinglePaymentCompleteUnisureChildViewModel : SinglePaymentChildViewModel, ISinglePaymentCompleteUnisureChildViewModel
    {
        public SinglePaymentCompleteUnisureChildViewModel(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        /// <summary>
        /// Words the message by payment method: BACS gets the bank transfer text and any other
        /// method the card text. The relief line appears only for eligible sessions.
        /// </summary>
        public void SetUp(IAsyncCommand<string> closeCommand)
        {
            var session = Session;
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Complete",
                    new ElementTextViewModel(PensionPaymentStrings.CompleteHeader, ElementTextStyle.Heading1),
                    new ElementTextViewModel(string.Format(session.PaymentMethod == PaymentMethod.BACS ? PensionPaymentStrings.CompleteBacsFormat : PensionPaymentStrings.CompleteCardFormat, Pounds(session.PaymentAmount)), ElementTextStyle.Body),
                    session.IsEligibleForTaxRelief ? new ElementTextViewModel(string.Format(PensionPaymentStrings.CompleteTaxReliefFormat, Pounds(session.TaxReliefAmount)), ElementTextStyle.Body) : null,
                    Continue(closeCommand, PensionPaymentStrings.Done))
            };
        }
    }
}
