/*
 * Builds the view-model elements for each screen of an in-app one-off pension payment. Every value
 * comes from one SinglePaymentSession held in a synchronous repository. The abstract base supplies
 * access to that session and small factories for buttons and title/value rows. The detail screen
 * loads validation criteria into a SinglePaymentDetails helper, and that helper's Store result
 * decides whether the journey moves on. The allocation, submit, pay and complete screens only read
 * the session's approach, amounts, funds and payment request, so earlier steps must have put those
 * there before each Initialize runs, and each Initialize must run before its screen's properties
 * are read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Pension;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Operations.Pension;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using MvvmCross.ViewModels;

namespace SolsaVia.Core.ViewModels.Pensions.Operations
{
    /// <summary>
    /// What the screens of a one-off payment by bank transfer share: the payment session, amounts
    /// in pounds, the heading and thanks (no image or disclaimer on this route).
    /// </summary>
    public abstract class SinglePaymentInAppSessionOperation
    {
        protected SinglePaymentInAppSessionOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
        {
            // The repository is kept, not the session, so each read of Session goes back to it for
            // the current session.
            SessionRepository = sessionRepository;
        }

        protected ISynchronousBasicRepository<SinglePaymentSession> SessionRepository { get; }

        /// <summary>
        /// Calls the repository's Get on every access; each Initialize reads it once into a local
        /// and works from that one object for the whole method.
        /// </summary>
        protected SinglePaymentSession Session => SessionRepository.Get<SinglePaymentSession>();

        /// <summary>
        /// Has no setter and is never assigned, so it stays null on every screen of this route, and
        /// so does DisclaimerViewModel.
        /// </summary>
        public ElementImageViewModel HeaderImageViewModel { get; }
        /// <summary>
        /// Set by the allocation, pay and complete screens; the detail screen uses
        /// TitleTextViewModel instead, and the submit screen puts its heading into Elements, so
        /// here it stays null for both.
        /// </summary>
        public ElementTextViewModel HeaderViewModel { get; protected set; }
        /// <summary>
        /// Only the complete screen assigns this; on the other screens it stays null.
        /// </summary>
        public ElementTextViewModel ThankYouMessageViewModel { get; protected set; }
        public ElementTextViewModel DisclaimerViewModel { get; }

        /// <summary>
        /// Delegates to SinglePaymentDetails.Pounds so these screens format amounts the same way as
        /// the detail screen's helper.
        /// </summary>
        protected static string Pounds(decimal amount) => SinglePaymentDetails.Pounds(amount);

        /// <summary>
        /// Returns null for a null command, so callers can pass an optional command straight in;
        /// the submit screen's null filter then drops the button, and on other screens the property
        /// is simply null.
        /// </summary>
        protected static ElementActionViewModel Primary(IAsyncCommand<string> command, string text) =>
            command == null ? null : new ElementActionViewModel(command, CallToActionStyleType.Primary, text);

        /// <summary>
        /// Same null rule as Primary, styled as a link and always carrying the fixed help text.
        /// </summary>
        protected static ElementActionViewModel NeedHelp(IAsyncCommand<string> command) =>
            command == null ? null : new ElementActionViewModel(command, CallToActionStyleType.Link, PensionPaymentStrings.NeedHelp);

        /// <summary>
        /// A plain title/value row with no action attached.
        /// </summary>
        protected static ElementTitleValueWithActionViewModel Row(string title, string value) =>
            new ElementTitleValueWithActionViewModel(title, value);
    }

    /// <summary>
    /// The payment's details (SinglePaymentDetails): they go into the payment session before the
    /// journey moves on.
    /// </summary>
    public class SinglePaymentInAppDetailOperation : SinglePaymentInAppSessionOperation, ISinglePaymentInAppDetailOperation
    {
        private readonly IPensionService _pensionService;
        private readonly ISimplePopupPresenter _popupPresenter;
        /// <summary>
        /// Created in Initialize; the employment, fund source, tax relief heading and amount
        /// properties read through it, so they are null until Initialize has run.
        /// </summary>
        private SinglePaymentDetails _details;
        /// <summary>
        /// Kept because Next runs later, from the button, and needs the model's NextCommand.
        /// </summary>
        private SinglePaymentInAppDetailOperationModel _model;

        public SinglePaymentInAppDetailOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository, IPensionService pensionService, ISimplePopupPresenter popupPresenter)
            : base(sessionRepository)
        {
            _pensionService = pensionService;
            _popupPresenter = popupPresenter;
        }

        public IBaseViewModel ContainingViewModel { get; set; }
        public ElementTextViewModel TitleTextViewModel { get; private set; }
        /// <summary>
        /// This and the other get-only properties with no expression body (residential status,
        /// divider, the fund source "other" pair, occupation, salary, the copy and link texts, tax
        /// relief info) are never assigned here and stay null.
        /// </summary>
        public ElementLinksViewModel DescriptionLinkViewModel { get; }
        public ElementLinksViewModel CompanyPaymentLinkViewModel { get; }
        public ElementPickerWithTextAndIconViewModel EmploymentStatusViewModel => _details?.Employment;
        public ElementPickerWithTextAndIconViewModel ResidentialStatusViewModel { get; }
        public ElementDividerViewModel DividerViewModel { get; }
        public ElementPickerWithTextAndIconViewModel FundSourceViewModel => _details?.FundSource;
        public ElementTextViewModel FundSourceOtherHeaderViewModel { get; }
        public ElementTextInputViewModel FundSourceOtherInputViewModel { get; }
        public ElementTextViewModel PaymentHeaderViewModel => _details?.TaxReliefAdded;
        public ElementLinksViewModel UnemploymentCopyViewModel { get; }
        public ElementTextInputViewModel PaymentInputViewModel => _details?.Amount;
        public ElementTextViewModel FraudLimitCopyViewModel { get; }
        public ElementTextViewModel OccupationHeaderViewModel { get; }
        public ElementTextInputViewModel OccupationInputViewModel { get; }
        public ElementTextViewModel SalaryHeaderViewModel { get; }
        public ElementTextInputViewModel SalaryInputViewModel { get; }
        public ElementContextualInfoViewModel TaxReliefInfoViewModel { get; }
        public ElementActionViewModel NextActionViewModel { get; private set; }
        public ElementActionViewModel NeedHelpActionViewModel { get; private set; }

        /// <summary>
        /// Must run before Next can be tapped, since Next uses _details and _model set here.
        /// </summary>
        public async Task Initialize(SinglePaymentInAppDetailOperationModel model)
        {
            _model = model;
            var session = Session;
            // The pension service is called only when the session has no validation criteria yet;
            // it is asked by the session pension's policy number, and the ?. on ResultData means a
            // call that returned no data hands null criteria to SinglePaymentDetails.
            _details = new SinglePaymentDetails(SessionRepository, _popupPresenter,
                session.ValidationCriteria ?? (await _pensionService.GetValidationCriteria(session.PensionProduct.PolicyNumber)).ResultData?.ValidationCriteria);
            TitleTextViewModel = new ElementTextViewModel(PensionPaymentStrings.DetailsHeader, ElementTextStyle.Heading1);
            // The Next button wraps the private Next rather than the model's command, so the
            // details are stored before the journey moves on.
            NextActionViewModel = Primary(new NonMvvmCrossAsyncCommand<string>(Next), PensionPaymentStrings.Next);
            NeedHelpActionViewModel = NeedHelp(model.NeedHelpCommand);
            // These properties are assigned after the containing view model exists, so each name
            // is raised on it in turn, the three that read through _details included; when
            // ContainingViewModel is not an MvxNotifyPropertyChanged the ?. yields null and
            // Task.CompletedTask is awaited, so nothing is raised.
            foreach (var name in new[] { nameof(TitleTextViewModel), nameof(PaymentHeaderViewModel), nameof(PaymentInputViewModel), nameof(EmploymentStatusViewModel), nameof(FundSourceViewModel), nameof(NextActionViewModel), nameof(NeedHelpActionViewModel) })
            {
                await ((ContainingViewModel as MvxNotifyPropertyChanged)?.RaisePropertyChanged(name) ?? Task.CompletedTask);
            }
        }

        /// <summary>
        /// When Store returns false the completed task is returned and NextCommand never runs, so
        /// the customer stays on this screen; only a true result moves on.
        /// </summary>
        private Task Next(string text) => _details.Store() ? _model.NextCommand.ExecuteAsync(text) : Task.CompletedTask;
    }

    /// <summary>
    /// The funds the payment goes to and each one's share; a customer who chose their own funds
    /// (or may change the split) edits it, and the shares must add up to 100% to go on.
    /// </summary>
    public class SinglePaymentInAppFundAllocationOperation : SinglePaymentInAppSessionOperation, ISinglePaymentInAppFundAllocationOperation
    {
        public SinglePaymentInAppFundAllocationOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public ElementTextViewModel AllocationPreferenceViewModel { get; private set; }
        /// <summary>
        /// Get-only and never assigned, so it stays null.
        /// </summary>
        public ElementPrioritizedTitleValueViewModel FundAllocationViewModel { get; }
        public ElementTextViewModel AllocationInformationViewModel { get; private set; }
        public IList<ElementExpandableViewModel> FundAllocationElements { get; private set; }
        public ElementLinksViewModel ChangeApproachViewModel { get; private set; }
        public ElementActionViewModel NextActionViewModel { get; private set; }
        public ElementActionViewModel NeedHelpActionViewModel { get; private set; }

        public Task Initialize(SinglePaymentInAppFundAllocationOperationModel model)
        {
            var session = Session;
            var chooseYourOwn = session.InvestmentApproach == InvestmentApproach.ChooseYourOwn;
            // Keeps only funds with a suggested allocation above zero; a null allocation compares
            // false, so those funds are dropped too.
            var funds = session.FundAllocations.Where(f => f.SuggestedAllocation > 0).ToList();
            // The ?? 0 only satisfies the nullable type, since the filter above already removed
            // nulls. Example: funds at 60 and 40 give 100; funds at 60 and 30 give 90.
            var total = funds.Sum(f => f.SuggestedAllocation ?? 0);
            HeaderViewModel = new ElementTextViewModel(PensionPaymentStrings.AllocationHeader, ElementTextStyle.Heading1);
            AllocationPreferenceViewModel = new ElementTextViewModel(chooseYourOwn ? PensionPaymentStrings.ChooseYourOwnAllocation : PensionPaymentStrings.ManagedAllocation, ElementTextStyle.Body);
            // Each fund becomes an expandable titled with its name, holding one body text such as
            // "60%"; the trailing true is passed as it stands.
            FundAllocationElements = funds.Select(f => new ElementExpandableViewModel(f.Name, new List<ElementViewModel> { new ElementTextViewModel(f.SuggestedAllocation + "%", ElementTextStyle.Body) }, true)).ToList();
            // With a total of exactly 100 there is no message; otherwise the error text is
            // formatted with the total, e.g. 90.
            AllocationInformationViewModel = total == 100 ? null : new ElementTextViewModel(string.Format(PensionPaymentStrings.AllocationNotHundredFormat, total), ElementTextStyle.Regular16SecondaryError);
            // The edit link appears when the customer chose their own funds or the session allows
            // editing the split; otherwise it is null.
            ChangeApproachViewModel = chooseYourOwn || session.AllowFundsAllocationEdit
                ? new ElementLinksViewModel(new List<KeyValuePair<string, IAsyncCommand>> { new KeyValuePair<string, IAsyncCommand>(PensionPaymentStrings.EditAllocation, model.EditFundAllocationCommand) }, string.Empty)
                : null;
            // No Next button unless the total is exactly 100, so a split of 99 or 101 cannot go
            // on; the button is also null when the model has no NextCommand.
            NextActionViewModel = total == 100 ? Primary(model.NextCommand, PensionPaymentStrings.Next) : null;
            NeedHelpActionViewModel = NeedHelp(model.NeedHelpCommand);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// What the customer is about to pay: the amount, the tax relief added, the total and the funds;
    /// going on sends the request for a bank transfer.
    /// </summary>
    public class SinglePaymentInAppSubmitOperation : SinglePaymentInAppSessionOperation, ISinglePaymentInAppSubmitOperation
    {
        public SinglePaymentInAppSubmitOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public IList<ElementViewModel> Elements { get; private set; }

        public Task Initialize(SinglePaymentInAppSubmitOperationModel model)
        {
            var session = Session;
            // The tax relief row is null when the customer is not eligible and is removed by the
            // filter below. The total row adds both session amounts, e.g. £100 paid plus £25
            // relief shows £125.
            var elements = new List<ElementViewModel>
            {
                new ElementTextViewModel(PensionPaymentStrings.SubmitHeader, ElementTextStyle.Heading1),
                Row(PensionPaymentStrings.YouPay, Pounds(session.PaymentAmount)),
                session.IsEligibleForTaxRelief ? Row(PensionPaymentStrings.TaxRelief, Pounds(session.TaxReliefAmount)) : null,
                Row(PensionPaymentStrings.TotalPaidIn, Pounds(session.PaymentAmount + session.TaxReliefAmount))
            };
            // One row per fund with an allocation above zero, the same filter the allocation
            // screen uses, shown as "name / 60%".
            elements.AddRange(session.FundAllocations.Where(f => f.SuggestedAllocation > 0).Select(f => Row(f.Name, f.SuggestedAllocation + "%")));
            // Like the help link below it, this may be null when the model lacks the command.
            elements.Add(Primary(model.NextCommand, PensionPaymentStrings.PayByBankTransfer));
            elements.Add(NeedHelp(model.NeedHelpCommand));
            // Drops the absent tax relief row and any null button, so the list holds only elements
            // to show.
            Elements = elements.Where(e => e != null).ToList();
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The bank transfer to make, from the request the insurer recorded: the amount, the insurer's
    /// account and the payment's own reference.
    /// </summary>
    public class SinglePaymentInAppPayOperation : SinglePaymentInAppSessionOperation, ISinglePaymentInAppPayOperation
    {
        public SinglePaymentInAppPayOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        public ElementTextViewModel SubHeaderViewModel { get; private set; }
        /// <summary>
        /// These step texts and every divider property here are get-only and never assigned, so
        /// they stay null.
        /// </summary>
        public ElementTextWithLeadingImageViewModel StepOneViewModel { get; }
        public ElementTextWithLeadingImageViewModel StepTwoViewModel { get; }
        public ElementDividerViewModel TopDividerViewModel { get; }
        public ElementTitleValueWithActionViewModel PaymentAmountViewModel { get; private set; }
        public ElementDividerViewModel InnerDividerOneViewModel { get; }
        public ElementTitleValueWithActionViewModel AccountNameViewModel { get; private set; }
        public ElementDividerViewModel InnerDividerTwoViewModel { get; }
        public ElementTitleValueWithActionViewModel PaymentReferenceViewModel { get; private set; }
        public ElementDividerViewModel InnerDividerThreeViewModel { get; }
        public ElementTitleValueWithActionViewModel AccountNumberViewModel { get; private set; }
        public ElementDividerViewModel InnerDividerFourViewModel { get; }
        public ElementTitleValueWithActionViewModel SortCodeViewModel { get; private set; }
        public ElementDividerViewModel BottomDividerViewModel { get; }
        public ElementActionViewModel DoneButtonViewModel { get; private set; }
        public ElementActionViewModel NeedHelpButtonViewModel { get; private set; }

        public Task Initialize(SinglePaymentInAppPayOperationModel model)
        {
            var session = Session;
            // Reads the payment request and its bank details without null checks, so the session
            // must hold both before this runs.
            var request = session.PaymentRequest;
            var bank = request.BankDetails;
            HeaderViewModel = new ElementTextViewModel(PensionPaymentStrings.BacsHeader, ElementTextStyle.Heading1);
            // The amount comes from the recorded request, not from the session's PaymentAmount.
            SubHeaderViewModel = new ElementTextViewModel(string.Format(PensionPaymentStrings.BacsBodyFormat, Pounds(request.PaymentAmount)), ElementTextStyle.Body);
            PaymentAmountViewModel = Row(PensionPaymentStrings.YouPay, Pounds(request.PaymentAmount));
            AccountNameViewModel = Row(PensionPaymentStrings.AccountName, bank.AccountName);
            // Fills the bank's reference template: {PolicyNumber} becomes the session pension's
            // policy number and {Reference} the request's reference. With no template only the
            // request's reference is shown. Example: template "{PolicyNumber}-{Reference}", policy
            // P1 and reference R9 give "P1-R9".
            PaymentReferenceViewModel = Row(PensionPaymentStrings.PaymentReference,
                (bank.ReferenceFormat ?? "{Reference}").Replace("{PolicyNumber}", session.PensionProduct.PolicyNumber).Replace("{Reference}", request.Reference));
            AccountNumberViewModel = Row(PensionPaymentStrings.AccountNumber, bank.AccountNumber);
            SortCodeViewModel = Row(PensionPaymentStrings.SortCode, bank.SortCode);
            DoneButtonViewModel = Primary(model.DoneCommand, PensionPaymentStrings.Done);
            NeedHelpButtonViewModel = NeedHelp(model.NeedHelpCommand);
            return Task.CompletedTask;
        }
    }

    /// <summary>The payment on its way: what the customer pays and the tax relief to come.</summary>
    public class SinglePaymentInAppCompleteOperation : SinglePaymentInAppSessionOperation, ISinglePaymentInAppCompleteOperation
    {
        public SinglePaymentInAppCompleteOperation(ISynchronousBasicRepository<SinglePaymentSession> sessionRepository)
            : base(sessionRepository)
        {
        }

        /// <summary>
        /// This and MakePaymentLinkViewModel are get-only and never assigned, so they stay null.
        /// </summary>
        public ElementTextViewModel EmailConfirmationViewModel { get; }
        public ElementTextViewModel PaymentTimeDisclaimerViewModel { get; private set; }
        public ElementLinksViewModel MakePaymentLinkViewModel { get; }
        public ElementActionViewModel DoneActionViewModel { get; private set; }
        public IList<ElementViewModel> PaymentDetailsElements { get; private set; }

        public Task Initialize(SinglePaymentInAppCompleteOperationModel model)
        {
            var session = Session;
            HeaderViewModel = new ElementTextViewModel(PensionPaymentStrings.CompleteHeader, ElementTextStyle.Heading1);
            // The thanks shows the session's PaymentAmount in pounds.
            ThankYouMessageViewModel = new ElementTextViewModel(string.Format(PensionPaymentStrings.CompleteBacsFormat, Pounds(session.PaymentAmount)), ElementTextStyle.Body);
            // Null when the customer is not eligible for tax relief, so no relief line is shown
            // then.
            PaymentTimeDisclaimerViewModel = session.IsEligibleForTaxRelief ? new ElementTextViewModel(string.Format(PensionPaymentStrings.CompleteTaxReliefFormat, Pounds(session.TaxReliefAmount)), ElementTextStyle.Body) : null;
            DoneActionViewModel = Primary(model.DoneCommand, PensionPaymentStrings.Done);
            PaymentDetailsElements = new List<ElementViewModel>
            {
                Row(PensionPaymentStrings.YouPay, Pounds(session.PaymentAmount)),
                Row(PensionPaymentStrings.PaymentReference, session.PaymentRequest?.Reference)
            };
            return Task.CompletedTask;
        }
    }
}
