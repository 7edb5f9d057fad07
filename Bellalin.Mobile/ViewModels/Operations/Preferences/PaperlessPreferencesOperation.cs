/*
 * Initialize records the model, reports loading and fetches the preferences. Unless Dispose or a
 * newer Initialize has replaced the model meanwhile, it builds the element list and hands it to
 * Show, which swaps Elements and the save flags and notifies the containing view model. The
 * fetched list becomes _saved, the baseline; each tick box built from it calls Changed, which
 * enables save when any tick differs from that baseline. Save sends every tick and, on success,
 * makes the reply the new baseline before it reports success with a callback that pops the screen.
 * Dispose only clears _model, and both Initialize and Save check it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Models.Communication;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.Presentation.Details.ViewModels;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Services.Http;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources.Preferences;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Operations.Preferences
{
    /// <summary>
    /// The paperless preferences screen's content: the customer's document preferences from the
    /// insurer (GET api/customer/communication-preferences), one tick box per kind of policy
    /// (ticked: online), naming the customer's policies of that kind; online-managed policies and
    /// MyMoney accounts get a link to change them online instead. Save is offered while there is a
    /// preference to choose and is enabled once one has changed; it sends them all (PUT). Each
    /// stage is handed to the screen through the model's actions.
    /// </summary>
    public class PaperlessPreferencesOperation : IPaperlessPreferencesOperation
    {
        /// <summary>
        /// The GET in Initialize and the PUT in Save both use this one path.
        /// </summary>
        private const string PreferencesPath = "api/customer/communication-preferences";

        private readonly IHttpServiceClient _http;
        private readonly IBasicRepository<Customer> _customerRepository;
        private PaperlessPreferencesOperationModel _model;
        /// <summary>
        /// The baseline that Changed compares the ticks against. It starts empty so Changed has
        /// something to read before any load, and it is replaced only after a successful fetch or
        /// save.
        /// </summary>
        private IList<CommunicationPreference> _saved = new List<CommunicationPreference>();
        /// <summary>
        /// One tick box per saved preference, in the server's order. Save rebuilds the request from
        /// each box's DataContext (its document type) and IsChecked.
        /// </summary>
        private IList<ElementCheckBoxViewModel> _choices = new List<ElementCheckBoxViewModel>();
        private IList<ElementViewModel> _elements = new List<ElementViewModel>();
        private bool _isSaveVisible;
        private bool _isSaveEnabled;

        public PaperlessPreferencesOperation(IHttpServiceClient http, IBasicRepository<Customer> customerRepository)
        {
            _http = http;
            _customerRepository = customerRepository;
            // The command can be bound before Initialize because Save returns early while there is
            // no model or nothing has changed.
            SavePreferencesCommand = new NonMvvmCrossAsyncCommand(Save);
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public IList<ElementViewModel> Elements => _elements;

        public bool IsSaveEnabled => _isSaveEnabled;

        public bool IsSaveVisible => _isSaveVisible;

        public IAsyncCommand SavePreferencesCommand { get; }

        public async Task Initialize(PaperlessPreferencesOperationModel model)
        {
            _model = model;
            // The loading callback is awaited before the request starts, so the screen shows
            // loading first.
            await model.LoadingPreferencesAction();
            var answer = await _http.GetAsync<CommunicationPreferences>(PreferencesPath);
            // If Dispose ran or Initialize was called with another model while the GET was
            // pending, _model no longer matches, and this stale result is dropped without touching
            // the screen.
            if (_model != model)
                return;

            // On failure _saved and _choices keep their earlier values. The screen gets a message
            // and a change-online link, and save is hidden because Show receives false.
            if (answer.Error != null)
            {
                await model.RetrievalFailedAction();
                Show(new List<ElementViewModel>
                {
                    new ElementTextViewModel(PaperlessPreferencesStrings.RetrievalFailed, ElementTextStyle.Default),
                    Link(PaperlessPreferencesStrings.ChangeOnline, _ => model.RetrievalFailedOnwardJourneyAction(), "RetrievalFailed")
                }, false);
                return;
            }

            await model.RetrievalSuccessAction();
            // A missing result or a missing list counts as no preferences, which leads to the
            // no-policies text and a hidden save button.
            _saved = answer.ResultData?.PaperlessPolicyDocuments ?? new List<CommunicationPreference>();
            var customer = await _customerRepository.Get<Customer>();
            // A missing customer or product list gives no policy names, but the preferences
            // themselves are still shown.
            IList<Models.Products.Product> products = customer?.Products ?? new List<Models.Products.Product>();

            var elements = new List<ElementViewModel>();
            _choices = _saved.Select(preference =>
            {
                // Matches policies whose ProductType equals the preference's document type.
                // Online-managed motor policies are left out here because they get their own
                // change-online rows below.
                var policies = products.Where(p => p.ProductType == preference.DocumentType && !(p is BellalinOnlineMotorProduct))
                    .Select(p => string.Format(PaperlessPreferencesStrings.PolicyFormat, p.DisplayName, p.PolicyNumber));
                // Two matching policies give their two formatted entries joined by ", ". With no
                // match, DefaultIfEmpty makes the label the document type itself.
                var label = string.Join(", ", policies.DefaultIfEmpty(preference.DocumentType));
                // Comparing with true leaves the box unticked unless IsPaperless is exactly true.
                var choice = new ElementCheckBoxViewModel(new ElementLinksViewModel(null, label), isChecked: preference.IsPaperless == true)
                {
                    DataContext = preference.DocumentType
                };
                // Every tick change recomputes whether save is enabled; the event arguments are
                // not used.
                choice.CheckBoxStateChange += (sender, online) => Changed();
                return choice;
            }).ToList();
            // The intro text appears when at least one tick box exists; otherwise the no-policies
            // text appears.
            elements.Add(new ElementTextViewModel(_choices.Count > 0 ? PaperlessPreferencesStrings.Intro : PaperlessPreferencesStrings.NoPolicies, ElementTextStyle.Default));
            elements.AddRange(_choices);

            // Each online motor policy adds a text row and a link, and the link hands its policy
            // number to BellalinOnlineAction.
            foreach (var online in products.OfType<BellalinOnlineMotorProduct>())
            {
                elements.Add(new ElementTextViewModel(string.Format(PaperlessPreferencesStrings.ManagedOnlineFormat, online.DisplayName), ElementTextStyle.Default));
                elements.Add(Link(PaperlessPreferencesStrings.ChangeOnline, model.BellalinOnlineAction, online.PolicyNumber));
            }

            // MyMoney accounts are added the same way, each with its account number. A null
            // customer, platform-accounts object or account list adds nothing.
            foreach (var account in customer?.PlatformAccounts?.MyMoneyAccounts ?? Enumerable.Empty<Models.PlatformAccount.Account>())
            {
                elements.Add(new ElementTextViewModel(string.Format(PaperlessPreferencesStrings.ManagedOnlineFormat, account.DisplayName), ElementTextStyle.Default));
                elements.Add(Link(PaperlessPreferencesStrings.ChangeOnline, model.EditMyMoneyPreferencesOnlineAction, account.AccountNumber));
            }

            // Save is visible only when there is a tick box, and Show always starts it disabled.
            Show(elements, _choices.Count > 0);
        }

        public void Dispose()
        {
            // With _model cleared, a pending Initialize drops its result and any later Save
            // returns at once.
            _model = null;
        }

        private async Task Save()
        {
            // The local copy keeps the callbacks after the await on the same model, even if
            // Dispose runs in the meantime.
            var model = _model;
            if (model == null || !_isSaveEnabled)
                return;

            // Every tick is sent, changed or not, as its document type and tick state.
            var preferences = new CommunicationPreferences
            {
                PaperlessPolicyDocuments = _choices.Select(c => new CommunicationPreference { DocumentType = c.DataContext, IsPaperless = c.IsChecked }).ToList()
            };
            await model.SavingPreferencesAction();
            var answer = await _http.PutAsync<CommunicationPreferences>(PreferencesPath, preferences);
            // On failure the baseline is left as it was, so save stays enabled and the user can
            // try again. The failure callback is synchronous.
            if (answer.Error != null)
            {
                model.UpdateFailedAction();
                return;
            }

            // The server's returned list is preferred; without one, the list that was sent becomes
            // the baseline.
            _saved = answer.ResultData?.PaperlessPolicyDocuments ?? preferences.PaperlessPolicyDocuments;
            // When the baseline equals the ticks, this turns save off; if the server returned
            // different values, save stays on.
            Changed();
            // The first argument pops the containing screen when it is run, or completes at once
            // if there is no view model or navigator.
            await model.UpdateSuccessAction(() => ContainingViewModel?.SimpleNavigator?.Pop() ?? Task.CompletedTask, preferences);
        }

        /// <summary>Save is enabled while a tick differs from what the insurer holds.</summary>
        private void Changed()
        {
            // For example, saved {type A: false} with box A ticked gives false != true, so save is
            // enabled. A box whose type is missing from _saved compares null with its tick and
            // counts as changed.
            _isSaveEnabled = _choices.Any(c => _saved.FirstOrDefault(s => s.DocumentType == c.DataContext)?.IsPaperless != c.IsChecked);
            Raise(nameof(IsSaveEnabled));
        }

        private void Show(IList<ElementViewModel> elements, bool saveVisible)
        {
            // Replaces the whole list rather than editing it, then raises each property so the
            // bound view re-reads it. Save enabled is reset to false on every call.
            _elements = elements;
            _isSaveVisible = saveVisible;
            _isSaveEnabled = false;
            Raise(nameof(Elements));
            Raise(nameof(IsSaveVisible));
            Raise(nameof(IsSaveEnabled));
        }

        /// <summary>
        /// Notifications go through the containing view model. If it is unset or is not an
        /// MvxNotifyPropertyChanged, nothing is raised.
        /// </summary>
        private void Raise(string propertyName) => (ContainingViewModel as MvxNotifyPropertyChanged)?.RaisePropertyChanged(propertyName);

        /// <summary>
        /// Wraps a string-taking callback as a link-styled action whose DataContext is the given
        /// string.
        /// </summary>
        private static ElementActionViewModel Link(string text, System.Func<string, Task> action, string dataContext) =>
            new ElementActionViewModel(new NonMvvmCrossAsyncCommand<string>(action), CallToActionStyleType.Link, text) { DataContext = dataContext };
    }
}
