/*
 * Builds the screens of the manage-beneficiaries journey as element sections: a list of
 * beneficiaries, an add or edit form, a review screen and a success screen. The first four read a
 * shared ManageBeneficiariesSession from the repository. Each change is appended to the session's
 * ModifiedBeneficiariesData, and the list on screen is recomputed by applying those changes to
 * ExistingBeneficiariesData. Edit and remove indexes are positions in that computed list. The
 * review screen submits the computed list; on success the returned beneficiaries become the
 * existing data and the changes are cleared. Each screen reports taps through its own UserEvent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Popup;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Pension;
using Bellalin.Mobile.Services.Pension.Model;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.ViewModels.Support.ConfirmationDialer;

namespace Bellalin.Mobile.ViewModels.Pensions
{
    /// <summary>
    /// What the screens of the manage-beneficiaries journey share: the journey's session, its
    /// beneficiaries as changed so far, and leaving the journey once the customer confirms.
    /// </summary>
    public abstract class BeneficiariesJourneyChildViewModel : ElementSectionsChildViewModel
    {
        /// <summary>
        /// Add shows the limit alert instead of opening the form once the current list holds this
        /// many beneficiaries, and the alert's message is formatted with this number.
        /// </summary>
        public const int MaximumBeneficiaries = 10;

        /// <summary>
        /// Every journey screen gets the same confirm-then-leave ExitCommand here; subclasses only
        /// supply the OnExitTapped and OnExitConfirmed hooks.
        /// </summary>
        protected BeneficiariesJourneyChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter)
        {
            SessionRepository = sessionRepository;
            PopupPresenter = popupPresenter;
            ExitCommand = new NonMvvmCrossAsyncCommand(ConfirmExit);
        }

        public IAsyncCommand ExitCommand { get; }

        protected IBasicRepository<ManageBeneficiariesSession> SessionRepository { get; }

        protected ISimplePopupPresenter PopupPresenter { get; }

        /// <summary>
        /// Blocks on the repository's asynchronous Get on every read; nothing is cached in this
        /// class, so each use fetches the session again.
        /// </summary>
        protected ManageBeneficiariesSession Session => SessionRepository.Get<ManageBeneficiariesSession>().GetAwaiter().GetResult();

        /// <summary>The existing beneficiaries with every change of the journey applied.</summary>
        protected IList<Beneficiary> CurrentBeneficiaries() =>
            ModifiedBeneficiary.Apply(Session?.ExistingBeneficiariesData, Session?.ModifiedBeneficiariesData);

        /// <summary>
        /// String concatenation treats a null part as empty, so a missing last name gives "Ann "
        /// rather than an exception.
        /// </summary>
        protected static string Name(Beneficiary beneficiary) => beneficiary.FirstName + " " + beneficiary.LastName;

        /// <summary>
        /// Looks up the relationship code in the session's code-to-name map. When the map, the code
        /// or the map entry is missing, the code itself is shown as the name.
        /// </summary>
        protected string RelationshipName(Beneficiary beneficiary) =>
            Session?.Relationships != null && beneficiary.Relationship != null && Session.Relationships.TryGetValue(beneficiary.Relationship, out var name) ? name : beneficiary.Relationship;

        /// <summary>
        /// With no positive action, the alert gets a neutral OK button carrying a null command, so
        /// it still has a button to tap. When a positive action is given, only the caller's buttons
        /// are used.
        /// </summary>
        protected void Alert(string title, string message, Tuple<string, IAsyncCommand> positive = null, Tuple<string, IAsyncCommand> negative = null) =>
            PopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = title,
                Message = message,
                PositiveAction = positive,
                NegativeAction = negative,
                NeutralAction = positive == null ? Tuple.Create(BeneficiaryStrings.Ok, (IAsyncCommand)null) : null
            });

        /// <summary>
        /// Hook run as soon as exit is tapped, before the confirmation alert appears; subclasses
        /// use it to raise their own exit event.
        /// </summary>
        protected virtual void OnExitTapped()
        {
        }

        /// <summary>
        /// Hook run only when the customer chooses Leave, and before the session's exit action.
        /// </summary>
        protected virtual void OnExitConfirmed()
        {
        }

        /// <summary>
        /// Returns a completed task at once; the alert is shown and not awaited. Stay carries a
        /// null command, so choosing it runs nothing here.
        /// </summary>
        private Task ConfirmExit()
        {
            OnExitTapped();
            Alert(BeneficiaryStrings.ExitTitle, BeneficiaryStrings.ExitMessage,
                Tuple.Create(BeneficiaryStrings.Leave, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                {
                    OnExitConfirmed();
                    // Leaving runs only if both the session and its ExitConfirmedAction are set;
                    // otherwise confirming does nothing beyond the hook.
                    Session?.ExitConfirmedAction?.Invoke();
                    return Task.CompletedTask;
                })),
                Tuple.Create(BeneficiaryStrings.Stay, (IAsyncCommand)null));
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The beneficiaries as changed so far, each to edit or remove, their shares' total, adding one
    /// (at most ten) and going on to review. The shares must add up to 100% to go on.
    /// </summary>
    public class ManageBeneficiariesChildViewModel : BeneficiariesJourneyChildViewModel, IManageBeneficiariesChildViewModel
    {
        /// <summary>
        /// Dials the session's contact number for the Call Us actions.
        /// </summary>
        private readonly IConfirmationDialer _confirmationDialer;
        /// <summary>
        /// The three callbacks stay null until SetUp runs. They are invoked with ?., so a tap
        /// before SetUp does nothing.
        /// </summary>
        private Action _continueAction;
        private Action<int> _editBeneficiaryAction;
        private Action _addBeneficiaryAction;

        public ManageBeneficiariesChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter, IConfirmationDialer confirmationDialer)
            : base(sessionRepository, popupPresenter)
        {
            _confirmationDialer = confirmationDialer;
        }

        public event EventHandler<ManageBeneficiariesEventType> UserEvent;

        /// <summary>
        /// Stores the navigation callbacks first, because the sections built next hold actions that
        /// invoke them.
        /// </summary>
        public void SetUp(Action continueAction, Action<int> editBeneficiaryAction, Action addBeneficiaryAction)
        {
            _continueAction = continueAction;
            _editBeneficiaryAction = editBeneficiaryAction;
            _addBeneficiaryAction = addBeneficiaryAction;
            ProcessPendingTransactions();
        }

        /// <summary>
        /// Rebuilds every section from the computed list. It runs on SetUp and again after each
        /// confirmed removal. Each beneficiary adds four elements: the name, the relationship and
        /// share, an edit link and a remove link. Below them comes either the total or the
        /// no-beneficiaries text. The Call Us action is built only when the session has a contact
        /// number; otherwise a null entry is passed.
        /// </summary>
        public void ProcessPendingTransactions()
        {
            var beneficiaries = CurrentBeneficiaries();
            var list = new List<ElementViewModel>();
            for (var index = 0; index < beneficiaries.Count; index++)
            {
                // Copies the loop index so that each lambda captures its own value. A for loop
                // shares one variable, so capturing index directly would give every link the final
                // value, beneficiaries.Count.
                var at = index;
                var beneficiary = beneficiaries[index];
                list.Add(new ElementTextViewModel(Name(beneficiary), ElementTextStyle.SubtitleBold));
                list.Add(new ElementTextViewModel(string.Format(BeneficiaryStrings.RelationshipShareFormat, RelationshipName(beneficiary), beneficiary.Percentage), ElementTextStyle.Body));
                list.Add(CreateAction(string.Format(BeneficiaryStrings.EditFormat, Name(beneficiary)), () => Edit(at), "Edit", CallToActionStyleType.Link));
                list.Add(CreateAction(string.Format(BeneficiaryStrings.RemoveFormat, Name(beneficiary)), () => Remove(at, beneficiary), "Remove", CallToActionStyleType.Link));
            }

            // Sums the shares for the total line, e.g. 60 and 40 give TotalFormat with 100. An
            // empty list shows NoBeneficiaries instead.
            list.Add(new ElementTextViewModel(beneficiaries.Count == 0 ? BeneficiaryStrings.NoBeneficiaries : string.Format(BeneficiaryStrings.TotalFormat, beneficiaries.Sum(b => b.Percentage)), ElementTextStyle.Bold));
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Beneficiaries", list.ToArray()),
                CreateSection("Actions",
                    CreateAction(BeneficiaryStrings.AddBeneficiary, Add, "Add", CallToActionStyleType.Tertiary),
                    CreateAction(BeneficiaryStrings.Continue, Continue, "Continue"),
                    Session?.ContactNumber == null ? null : CreateAction(BeneficiaryStrings.CallUs, Call, "Call", CallToActionStyleType.Link))
            };
        }

        /// <summary>
        /// Passes the position in the computed list to the edit callback;
        /// EditBeneficiaryChildViewModel.SetUp indexes the same computed list with it.
        /// </summary>
        private Task Edit(int index)
        {
            UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedEdit);
            _editBeneficiaryAction?.Invoke(index);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Nothing changes until the customer confirms; Cancel only raises its event.
        /// </summary>
        private Task Remove(int index, Beneficiary beneficiary)
        {
            UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedDelete);
            Alert(string.Format(BeneficiaryStrings.RemoveTitleFormat, Name(beneficiary)), BeneficiaryStrings.RemoveMessage,
                Tuple.Create(BeneficiaryStrings.Remove, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                {
                    UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedDeleteConfirm);
                    // The change records a position in the list as it stood when these rows were
                    // built. The rebuild that follows gives the rows, and their captured indexes,
                    // a list that includes this removal.
                    Session.ModifiedBeneficiariesData.Add(new ModifiedBeneficiary { Modification = BeneficiaryModification.Removed, Index = index });
                    ProcessPendingTransactions();
                    return Task.CompletedTask;
                })),
                Tuple.Create(BeneficiaryStrings.Cancel, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                {
                    UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedDeleteCancel);
                    return Task.CompletedTask;
                })));
            return Task.CompletedTask;
        }

        /// <summary>
        /// At the limit, the alert buttons depend on the contact number. With one, the alert has
        /// Call Us and OK. Without one, both actions are null, so Alert adds its own neutral OK.
        /// </summary>
        private Task Add()
        {
            if (CurrentBeneficiaries().Count >= MaximumBeneficiaries)
            {
                Alert(BeneficiaryStrings.LimitTitle, string.Format(BeneficiaryStrings.LimitMessageFormat, MaximumBeneficiaries),
                    Session?.ContactNumber == null ? null : Tuple.Create(BeneficiaryStrings.CallUs, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                    {
                        UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedCallBeneficiariesLimitExceeded);
                        return Call();
                    })),
                    Session?.ContactNumber == null ? null : Tuple.Create(BeneficiaryStrings.Ok, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                    {
                        UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedDismissBeneficiariesLimitExceeded);
                        return Task.CompletedTask;
                    })));
                return Task.CompletedTask;
            }

            _addBeneficiaryAction?.Invoke();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Blocks only when at least one beneficiary exists and the shares do not total 100. For
        /// example, 60 and 30 show SharesMessageFormat with 90. An empty list goes straight on.
        /// </summary>
        private Task Continue()
        {
            UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedContinue);
            var beneficiaries = CurrentBeneficiaries();
            var total = beneficiaries.Sum(b => b.Percentage);
            if (beneficiaries.Count > 0 && total != 100)
            {
                Alert(BeneficiaryStrings.SharesTitle, string.Format(BeneficiaryStrings.SharesMessageFormat, total));
                return Task.CompletedTask;
            }

            _continueAction?.Invoke();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only reachable from actions that are built when ContactNumber is non-null.
        /// </summary>
        private Task Call()
        {
            UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedCall);
            _confirmationDialer.Dial(new ConfirmationDialerCallModel { PhoneNumber = Session.ContactNumber });
            return Task.CompletedTask;
        }

        protected override void OnExitTapped() => UserEvent?.Invoke(this, ManageBeneficiariesEventType.TappedExit);
    }

    /// <summary>
    /// The form of one beneficiary: title and relationship picked from the forms' lists, first and
    /// last name, date of birth (optional, dd/MM/yyyy, in the past) and share (a whole percentage
    /// from 1 to 100). A valid form is kept as a change of the journey and the screen closes.
    /// </summary>
    public abstract class BeneficiaryFormChildViewModel : BeneficiariesJourneyChildViewModel
    {
        /// <summary>
        /// Closes the form after a valid save.
        /// </summary>
        private readonly ISimpleNavigator _navigator;
        private ElementPickerWithTextAndIconViewModel _title;
        private ElementPickerWithTextAndIconViewModel _relationship;
        private ElementTextInputViewModel _firstName;
        private ElementTextInputViewModel _lastName;
        private ElementTextInputViewModel _dateOfBirth;
        private ElementTextInputViewModel _share;
        /// <summary>
        /// Hold the picked codes separately from the pickers' display text, because the change that
        /// is saved stores codes.
        /// </summary>
        private string _titleCode;
        private string _relationshipCode;
        /// <summary>
        /// Holds the beneficiary being edited, or null when adding. The form cannot change its
        /// BeneficiaryId and Address, so they are carried from here into the saved beneficiary.
        /// </summary>
        private Beneficiary _original;

        protected BeneficiaryFormChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter, ISimpleNavigator navigator)
            : base(sessionRepository, popupPresenter)
        {
            _navigator = navigator;
        }

        /// <summary>
        /// Builds the six inputs, filled from the beneficiary or left empty for null, followed by
        /// Save. The title text is shown only when its code is in the session's titles; the
        /// relationship goes through RelationshipName, so an unknown code shows as itself. The date
        /// is written as dd/MM/yyyy, the same format Save parses, so an unchanged date is read back
        /// as before. For null, the ?. chain makes the share text null rather than "0".
        /// </summary>
        protected void ShowForm(Beneficiary beneficiary)
        {
            _original = beneficiary;
            _titleCode = beneficiary?.Title;
            _relationshipCode = beneficiary?.Relationship;
            _title = new ElementPickerWithTextAndIconViewModel(BeneficiaryStrings.Title, BeneficiaryStrings.Choose,
                new NonMvvmCrossAsyncCommand(() => Pick(Session?.Titles, code => { _titleCode = code; _title.SelectedText = Session.Titles[code]; })),
                selectedText: _titleCode != null && Session?.Titles?.ContainsKey(_titleCode) == true ? Session.Titles[_titleCode] : null) { DataContext = "Title" };
            _firstName = new ElementTextInputViewModel(BeneficiaryStrings.FirstName, beneficiary?.FirstName) { DataContext = "FirstName" };
            _lastName = new ElementTextInputViewModel(BeneficiaryStrings.LastName, beneficiary?.LastName) { DataContext = "LastName" };
            _relationship = new ElementPickerWithTextAndIconViewModel(BeneficiaryStrings.Relationship, BeneficiaryStrings.Choose,
                new NonMvvmCrossAsyncCommand(() => Pick(Session?.Relationships, code => { _relationshipCode = code; _relationship.SelectedText = Session.Relationships[code]; })),
                selectedText: beneficiary == null ? null : RelationshipName(beneficiary)) { DataContext = "Relationship" };
            _dateOfBirth = new ElementTextInputViewModel(BeneficiaryStrings.DateOfBirth, beneficiary?.DateOfBirth?.ToString("dd/MM/yyyy"), BeneficiaryStrings.DateOfBirthPlaceholder) { DataContext = "DateOfBirth" };
            _share = new ElementTextInputViewModel(BeneficiaryStrings.Share, beneficiary?.Percentage.ToString()) { DataContext = "Share" };
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Beneficiary", _title, _firstName, _lastName, _relationship, _dateOfBirth, _share,
                    CreateAction(BeneficiaryStrings.Save, Save, "Save"))
            };
        }

        /// <summary>The change this form makes, given the beneficiary it now describes.</summary>
        protected abstract ModifiedBeneficiary Modification(Beneficiary beneficiary);

        /// <summary>
        /// Runs first in Save, before validation, so the event is raised even when the form is
        /// rejected.
        /// </summary>
        protected abstract void OnSaveTapped();

        /// <summary>
        /// Offers one neutral option per map entry, labelled by its value; choosing an option hands
        /// its key to picked. A null map gives an empty sheet.
        /// </summary>
        private Task Pick(IDictionary<string, string> options, Action<string> picked)
        {
            PopupPresenter.ShowSheet(new SheetViewModel
            {
                SheetOptions = (options ?? new Dictionary<string, string>()).Select(option => new SheetOptionViewModel
                {
                    OptionType = SheetOptionType.Neutral,
                    OptionAction = Tuple.Create(option.Value, (IAsyncCommand)new NonMvvmCrossAsyncCommand(() =>
                    {
                        picked(option.Key);
                        return Task.CompletedTask;
                    }))
                }).ToList()
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Clears the earlier errors, then checks every input, so all of its errors appear
        /// together. The title is never required.
        /// </summary>
        private Task Save()
        {
            OnSaveTapped();
            foreach (var input in new[] { _firstName, _lastName, _dateOfBirth, _share })
            {
                input.ErrorText = null;
            }

            if (string.IsNullOrWhiteSpace(_firstName.Text))
            {
                _firstName.ErrorText = BeneficiaryStrings.FirstNameRequired;
            }

            if (string.IsNullOrWhiteSpace(_lastName.Text))
            {
                _lastName.ErrorText = BeneficiaryStrings.LastNameRequired;
            }

            DateTime? dateOfBirth = null;
            if (!string.IsNullOrWhiteSpace(_dateOfBirth.Text))
            {
                // The trimmed text must match dd/MM/yyyy exactly, in the invariant culture, and
                // fall strictly before today. "05/03/1980" passes; today's date, "5/3/1980" and
                // "31/02/1980" are rejected. Blank text leaves the date null.
                if (DateTime.TryParseExact(_dateOfBirth.Text.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) && date < DateTime.Today)
                {
                    dateOfBirth = date;
                }
                else
                {
                    _dateOfBirth.ErrorText = BeneficiaryStrings.DateOfBirthInvalid;
                }
            }

            // Accepts whole numbers from 1 to 100 after trimming, e.g. " 25 " gives 25. "0",
            // "101", "12.5" and null text are rejected.
            if (!int.TryParse(_share.Text?.Trim(), out var share) || share < 1 || share > 100)
            {
                _share.ErrorText = BeneficiaryStrings.ShareInvalid;
            }

            if (new[] { _firstName, _lastName, _dateOfBirth, _share }.Any(input => input.ErrorText != null))
            {
                return Task.CompletedTask;
            }

            // The relationship picker has no error text, so a missing relationship is reported in
            // an alert, and only once the text inputs pass.
            if (_relationshipCode == null)
            {
                Alert(BeneficiaryStrings.Relationship, BeneficiaryStrings.RelationshipRequired);
                return Task.CompletedTask;
            }

            // The names are non-blank by this point, so Trim is safe, and the trimmed values are
            // stored. The subclass decides whether this becomes an Added or an Edited change.
            Session.ModifiedBeneficiariesData.Add(Modification(new Beneficiary
            {
                BeneficiaryId = _original?.BeneficiaryId,
                Title = _titleCode,
                FirstName = _firstName.Text.Trim(),
                LastName = _lastName.Text.Trim(),
                Relationship = _relationshipCode,
                DateOfBirth = dateOfBirth,
                Percentage = share,
                Address = _original?.Address
            }));
            // Returns the navigator's Pop task as Save's result.
            return _navigator.Pop();
        }
    }

    /// <summary>
    /// Starts from a blank form; its save appends an Added change that carries no index.
    /// ExitPressed is raised when Leave is confirmed, after ExitTapped was raised on the tap.
    /// </summary>
    public class AddBeneficiaryChildViewModel : BeneficiaryFormChildViewModel, IAddBeneficiaryChildViewModel
    {
        public AddBeneficiaryChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter, ISimpleNavigator navigator)
            : base(sessionRepository, popupPresenter, navigator)
        {
        }

        public event EventHandler<AddBeneficiaryEventType> UserEvent;

        public void SetUp() => ShowForm(null);

        protected override ModifiedBeneficiary Modification(Beneficiary beneficiary) =>
            new ModifiedBeneficiary { Modification = BeneficiaryModification.Added, Beneficiary = beneficiary };

        protected override void OnSaveTapped() => UserEvent?.Invoke(this, AddBeneficiaryEventType.SaveTapped);

        protected override void OnExitTapped() => UserEvent?.Invoke(this, AddBeneficiaryEventType.ExitTapped);

        protected override void OnExitConfirmed() => UserEvent?.Invoke(this, AddBeneficiaryEventType.ExitPressed);
    }

    public class EditBeneficiaryChildViewModel : BeneficiaryFormChildViewModel, IEditBeneficiaryChildViewModel
    {
        /// <summary>
        /// The position in the computed list given to SetUp; it is stored with the Edited change.
        /// </summary>
        private int _index;

        public EditBeneficiaryChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter, ISimpleNavigator navigator)
            : base(sessionRepository, popupPresenter, navigator)
        {
        }

        public event EventHandler<EditBeneficiaryEventType> UserEvent;

        public void SetUp(int beneficiaryIndex)
        {
            _index = beneficiaryIndex;
            // Fills the form from the computed list, so earlier changes of the journey, not just
            // the existing data, show in the form.
            ShowForm(CurrentBeneficiaries()[beneficiaryIndex]);
        }

        protected override ModifiedBeneficiary Modification(Beneficiary beneficiary) =>
            new ModifiedBeneficiary { Modification = BeneficiaryModification.Edited, Index = _index, Beneficiary = beneficiary };

        protected override void OnSaveTapped() => UserEvent?.Invoke(this, EditBeneficiaryEventType.OnSave);

        protected override void OnExitTapped() => UserEvent?.Invoke(this, EditBeneficiaryEventType.OnExit);

        protected override void OnExitConfirmed() => UserEvent?.Invoke(this, EditBeneficiaryEventType.OnExitEditBeneficiary);
    }

    /// <summary>
    /// The beneficiaries as they will be saved, and their submission to the insurer, which replaces
    /// the pension's list; the journey goes on only once the insurer has saved it.
    /// </summary>
    public class ReviewBeneficiariesChildViewModel : BeneficiariesJourneyChildViewModel, IReviewBeneficiariesChildViewModel
    {
        /// <summary>
        /// Sends the final list to the insurer.
        /// </summary>
        private readonly IPensionService _pensionService;
        /// <summary>
        /// The callback invoked only after a successful submission.
        /// </summary>
        private Action _onwardJourneyAction;

        public ReviewBeneficiariesChildViewModel(IBasicRepository<ManageBeneficiariesSession> sessionRepository, ISimplePopupPresenter popupPresenter, IPensionService pensionService)
            : base(sessionRepository, popupPresenter)
        {
            _pensionService = pensionService;
        }

        public event EventHandler<ReviewBeneficiariesEventType> UserEvent;

        /// <summary>
        /// Lists the computed beneficiaries read-only under a heading, followed by one Submit
        /// action; unlike the list screen, it has no edit or remove links.
        /// </summary>
        public void SetUp(Action onwardJourneyAction)
        {
            _onwardJourneyAction = onwardJourneyAction;
            var list = new List<ElementViewModel> { new ElementTextViewModel(BeneficiaryStrings.ReviewTitle, ElementTextStyle.Heading1) };
            foreach (var beneficiary in CurrentBeneficiaries())
            {
                list.Add(new ElementTextViewModel(Name(beneficiary), ElementTextStyle.SubtitleBold));
                list.Add(new ElementTextViewModel(string.Format(BeneficiaryStrings.RelationshipShareFormat, RelationshipName(beneficiary), beneficiary.Percentage), ElementTextStyle.Body));
            }

            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Review", list.ToArray()),
                CreateSection("Submit", CreateAction(BeneficiaryStrings.Submit, Submit, "Submit"))
            };
        }

        /// <summary>
        /// Shows progress while the service call runs, then dismisses it before looking at the
        /// result. On error it alerts and keeps the session's changes, so the customer can submit
        /// again.
        /// </summary>
        private async Task Submit()
        {
            UserEvent?.Invoke(this, ReviewBeneficiariesEventType.Submitted);
            await PopupPresenter.ShowProgressAsync(BeneficiaryStrings.Saving);
            var result = await _pensionService.UpdateBeneficiaries(Session.SecurePolicyNumber, CurrentBeneficiaries());
            await PopupPresenter.DismissProgressAsync();
            if (result.Error != null)
            {
                Alert(BeneficiaryStrings.SubmitFailedTitle, BeneficiaryStrings.SubmitFailedMessage);
                return;
            }

            // The returned list becomes the existing data and the changes are cleared, so
            // CurrentBeneficiaries now matches what was saved before the journey moves on.
            Session.ExistingBeneficiariesData = result.ResultData.Beneficiaries;
            Session.ModifiedBeneficiariesData.Clear();
            _onwardJourneyAction?.Invoke();
        }

        protected override void OnExitTapped() => UserEvent?.Invoke(this, ReviewBeneficiariesEventType.Exited);

        protected override void OnExitConfirmed() => UserEvent?.Invoke(this, ReviewBeneficiariesEventType.ConfirmedExit);
    }

    /// <summary>The confirmation that the beneficiaries were saved.</summary>
    public class BeneficiariesSuccessChildViewModel : ElementSectionsChildViewModel, IBeneficiariesSuccessChildViewModel
    {
        /// <summary>
        /// Set by SetUp; stays null until then.
        /// </summary>
        public IAsyncCommand CloseCommand { get; private set; }

        /// <summary>
        /// Not a journey screen, so it has no session or ExitCommand. Closing uses the given
        /// command, and Done runs doneCommand with a null parameter.
        /// </summary>
        public void SetUp(IAsyncCommand<string> doneCommand, IAsyncCommand closeCommand)
        {
            CloseCommand = closeCommand;
            ElementSections = new List<ElementSectionViewModel>
            {
                CreateSection("Success",
                    new ElementTextViewModel(BeneficiaryStrings.SuccessTitle, ElementTextStyle.Heading1),
                    new ElementTextViewModel(BeneficiaryStrings.SuccessMessage, ElementTextStyle.Body),
                    CreateAction(BeneficiaryStrings.Done, () => doneCommand.ExecuteAsync(null), "Done"))
            };
        }
    }
}
