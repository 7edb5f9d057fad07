/*
 * Builds the list of display rows for one policy's documents screen and keeps it in step with
 * document retrieval events. `ViewIsInitializing` must run first, because it stores the secure
 * policy number, the pension flag and the current UTC year that later steps use to find the
 * product and group documents. `ViewIsAppearing` loads the customer and the policy's documents
 * synchronously. If the documents are already retrieved, or retrieval failed, it builds rows at
 * once. Otherwise it shows a progress popup and waits for list events on the event bus. Every
 * subscription is released, and the progress popup dismissed, when the view stops being visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Documents;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.ProductTypes;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Documents;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using SolsaVia.Core.Commands;

namespace SolsaVia.Core.ViewModels.Documents
{
    public class DocumentsViewModel : BaseSolsaViaViewModel
    {
        /// <summary>
        /// Number of current documents shown before a "view all" row is offered; with 8 current
        /// documents the collapsed list shows the first 5 plus a "view all" row.
        /// </summary>
        private const int MaximumCurrentDocumentsCollapsed = 5;

        /// <summary>
        /// Subscription handles for the event bus: the two "documents" handles listen for the whole
        /// list, the two "document" handles for a single opened document. Each is non-null only
        /// while connected and is reset to null when the view hides, so the next appearance can
        /// connect again.
        /// </summary>
        private IDisposable _documentsSuccessDisposable;
        private IDisposable _documentsFailureDisposable;
        private IDisposable _documentSuccessDisposable;
        private IDisposable _documentFailureDisposable;
        private Customer _customer;
        private IList<BaseDisplayData> _displayData;
        /// <summary>
        /// Matched against each product's SecurePolicyNumber with First, so if the customer has no
        /// product with this number, every lookup throws InvalidOperationException.
        /// </summary>
        private string _securePolicyNumber;
        /// <summary>
        /// Year of the current UTC time, captured once at initialization. Pension documents are
        /// split into current-year and earlier-year groups by comparing with it, so a screen kept
        /// open across a year boundary still uses the old year.
        /// </summary>
        private int? _currentYear;

        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IDocumentsBehavior _documentBehavior;
        private readonly IDocumentsCommandCreator _documentsCommandCreator;
        private readonly IDateTimeProvider _dateTimeProvider;

        public IList<BaseDisplayData> DisplayData
        {
            get => _displayData;
            private set
            {
                SetProperty(ref _displayData, value);
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Selects the pension variants of the PDF viewer, the alert title and the list-error
        /// message.
        /// </summary>
        public bool IsPensionJourney { get; private set; }

        public DocumentsViewModel(
            IAnalyticsTracker analyticsTracker,
            IBasicRepository<Customer> customerRepository,
            IDocumentsBehavior documentsBehavior,
            IDocumentsCommandCreator documentsCommandCreator,
            IDateTimeProvider dateTimeProvider)
            : base(analyticsTracker)
        {
            _customerRepository = customerRepository;
            _documentBehavior = documentsBehavior;
            _documentsCommandCreator = documentsCommandCreator;
            _dateTimeProvider = dateTimeProvider;
        }

        public override void ViewIsInitializing()
        {
            base.ViewIsInitializing();
            // The navigation data supplies the policy to show and whether the screen was reached
            // from a pension journey.
            var navigationData = GetNavigationContext<DocumentNavigationData>();
            _securePolicyNumber = navigationData.SecurePolicyNumber;
            IsPensionJourney = navigationData.IsPensionJourney;
            _currentYear = _dateTimeProvider.CurrentDateTimeUtc().Year;
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            // Blocks on the repository call. When there is no customer the method returns before
            // subscribing to anything, so DisplayData stays unset and no events are handled.
            _customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            if (_customer == null)
            {
                return;
            }

            // Single-document events are connected on every appearance, whatever the list
            // retrieval status is, so tapping a document row can open or fail later.
            _documentSuccessDisposable = EventBus.Connect<DocumentRetrievalSuccessEvent>(OnDocumentRetrievalSuccess);
            _documentFailureDisposable = EventBus.ConnectAsyncSequence<DocumentRetrievalErrorEvent>(OnDocumentRetrievalFailure);
            var product = _customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _securePolicyNumber));
            var currentDocuments = _documentBehavior.GetPolicyDocuments(_securePolicyNumber).GetAwaiter().GetResult();
            switch (currentDocuments.RetrievalStatus)
            {
                // Retrieval not attempted yet: list events are connected only if not already
                // connected, and the progress popup stays up until OnDocumentsRetrievalSuccess or
                // OnDocumentsRetrievalError dismisses it and sets DisplayData.
                case PolicyDocumentRetrievalStatus.NotAttempted:
                    if (_documentsSuccessDisposable == null)
                    {
                        _documentsSuccessDisposable = EventBus.Connect<DocumentsRetrievalSuccessEvent>(OnDocumentsRetrievalSuccess);
                    }

                    if (_documentsFailureDisposable == null)
                    {
                        _documentsFailureDisposable = EventBus.Connect<DocumentsRetrievalErrorEvent>(OnDocumentsRetrievalError);
                    }

                    SimplePopupPresenter.ShowProgress(DocumentsStrings.LoadingDocumentsText);
                    break;

                // Documents already retrieved are rendered at once in collapsed form.
                case PolicyDocumentRetrievalStatus.Success:
                    ReportRetrievalSuccessAppState(product.ProductType);
                    DisplayData = CreateDisplayDataForDocumentsPresent(currentDocuments, false, product);
                    break;

                // Any status other than NotAttempted or Success is treated as a failed retrieval
                // and shows a retry link.
                default:
                    ReportRetrievalErrorAppState(product.ProductType);
                    DisplayData = CreateDisplayDataForDocumentsNotPresent(product);
                    break;
            }
        }

        /// <summary>
        /// Disposing and then nulling each handle keeps ViewIsAppearing's null checks valid.
        /// Dismissing progress clears a popup left over from a retrieval that had not finished.
        /// </summary>
        public override void ViewIsNoLongerVisible()
        {
            base.ViewIsNoLongerVisible();
            _documentsFailureDisposable?.TryDispose();
            _documentsSuccessDisposable?.TryDispose();
            _documentSuccessDisposable?.TryDispose();
            _documentFailureDisposable?.TryDispose();
            _documentsFailureDisposable = null;
            _documentsSuccessDisposable = null;
            _documentSuccessDisposable = null;
            _documentFailureDisposable = null;
            SimplePopupPresenter.DismissProgress();
        }

        private void ReportRetrievalErrorAppState(string productType)
        {
            // The tag comes from a format string filled with the lower-cased product type, so
            // different product types are reported as different app states.
            var tag = string.Format(Core.StringResources.Analytics.DocumentsTags.DocumentsRetrievalErrorTagFormat, productType.ToLower());
            AnalyticsTracker.ReportAppState(tag);
        }

        private void ReportRetrievalSuccessAppState(string productType)
        {
            var tag = string.Format(Core.StringResources.Analytics.DocumentsTags.DocumentsRetrievalSuccessTagFormat, productType.ToLower());
            AnalyticsTracker.ReportAppState(tag);
        }

        /// <summary>
        /// Navigation runs in the callback passed to DismissProgress, after progress is dismissed.
        /// The retrieved document's id and name are encoded as navigation data, and the viewer type
        /// follows IsPensionJourney.
        /// </summary>
        private void OnDocumentRetrievalSuccess(DocumentRetrievalSuccessEvent successEvent)
        {
            SimplePopupPresenter.DismissProgress(
                () =>
                {
                    var navigationData = new PdfViewerNavigationData
                    {
                        DocumentId = successEvent.DocumentId,
                        DocumentName = successEvent.DocumentName
                    };
                    if (IsPensionJourney)
                    {
                        SimpleNavigator.NavigateTo<PensionDocumentPdfViewerViewModel>(navigationData.EncodeIntoDictionary());
                    }
                    else
                    {
                        SimpleNavigator.NavigateTo<DocumentPdfViewerViewModel>(navigationData.EncodeIntoDictionary());
                    }
                });
        }

        /// <summary>
        /// Awaits dismissal before showing the alert, then reloads the customer to find the
        /// product. The positive action runs the command that views current documents online, and
        /// Cancel carries a null command.
        /// </summary>
        private async Task OnDocumentRetrievalFailure(DocumentRetrievalErrorEvent errorEvent)
        {
            await SimplePopupPresenter.DismissProgressAsync();
            var customer = await _customerRepository.Get<Customer>();
            var product = customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _securePolicyNumber));
            var command = _documentsCommandCreator.CreateViewCurrentDocumentsCommand(product);
            SimplePopupPresenter.ShowAlert(new AlertViewModel
            {
                Title = IsPensionJourney
                    ? DocumentsStrings.PolicyDocuments
                    : DocumentsStrings.CurrentDocuments,
                Message = DocumentsStrings.DocumentRetrievalError,
                PositiveAction = Tuple.Create(ProductDisplayDataStrings.ButtonGoOnline, command),
                NegativeAction = Tuple.Create(Core.StringResources.CommonStrings.Cancel, (IAsyncCommand) null)
            });
        }

        /// <summary>
        /// Reloads the customer to find the product and reports success. Once progress is
        /// dismissed, it wraps the event's future and current lists in a PolicyDocuments and
        /// renders them collapsed, using the same builder as already-retrieved documents.
        /// </summary>
        private void OnDocumentsRetrievalSuccess(DocumentsRetrievalSuccessEvent successEvent)
        {
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            var product = customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _securePolicyNumber));
            ReportRetrievalSuccessAppState(product.ProductType);
            SimplePopupPresenter.DismissProgress(
                () =>
                {
                    var documents = new PolicyDocuments
                    {
                        FutureDocuments = successEvent.FutureDocuments,
                        CurrentDocuments = successEvent.CurrentDocuments
                    };
                    DisplayData = CreateDisplayDataForDocumentsPresent(documents, false, product);
                });
        }

        /// <summary>
        /// Pension journeys get a single error message with no link. Other journeys get a "current
        /// documents" header and an error message whose "click here" link runs the command that
        /// views current documents.
        /// </summary>
        private void OnDocumentsRetrievalError(DocumentsRetrievalErrorEvent error)
        {
            var customer = _customerRepository.Get<Customer>().GetAwaiter().GetResult();
            var product = customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _securePolicyNumber));
            ReportRetrievalErrorAppState(product.ProductType);
            SimplePopupPresenter.DismissProgress(
                () =>
                {
                    if (IsPensionJourney)
                    {
                        DisplayData = new List<BaseDisplayData>
                        {
                            new MessageWithLinkDisplayData(DocumentsStrings.PensionDocumentsRetrievalError)
                        };
                    }
                    else
                    {
                        var command = _documentsCommandCreator.CreateViewCurrentDocumentsCommand(product);
                        DisplayData = new List<BaseDisplayData>
                        {
                            new ListSectionHeaderDisplayData(DocumentsStrings.CurrentDocuments),
                            new MessageWithLinkDisplayData(
                                DocumentsStrings.DocumentsRetrievalError,
                                new Tuple<string, IAsyncCommand>(DocumentsStrings.ClickHere, command))
                        };
                    }
                });
        }

        /// <summary>
        /// Same rows as the non-pension branch of OnDocumentsRetrievalError, used when the stored
        /// retrieval status already shows a failure.
        /// </summary>
        private IList<BaseDisplayData> CreateDisplayDataForDocumentsNotPresent(Product product)
        {
            var retryCommand = _documentsCommandCreator.CreateViewCurrentDocumentsCommand(product);
            return new List<BaseDisplayData>
            {
                new ListSectionHeaderDisplayData(DocumentsStrings.CurrentDocuments),
                new MessageWithLinkDisplayData(
                    DocumentsStrings.DocumentsRetrievalError,
                    new Tuple<string, IAsyncCommand>(DocumentsStrings.ClickHere, retryCommand))
            };
        }

        /// <summary>
        /// Assembles sections in a fixed order: future documents (non-pension products only, and
        /// only when there are any), then current documents split by product kind, then previous
        /// documents. showExpanded is passed only to the current-documents section.
        /// </summary>
        private IList<BaseDisplayData> CreateDisplayDataForDocumentsPresent(PolicyDocuments documents, bool showExpanded, Product product)
        {
            var displayData = new List<BaseDisplayData>();

            if (!(product is PensionProduct) && documents.FutureDocuments.IsNotNullOrEmpty())
            {
                displayData.AddRange(CreateFutureDocumentsDisplayData(documents, product.ProductType.ToLower()));
            }

            if (product is PensionProduct pensionProduct)
            {
                displayData.AddRange(CreateCurrentDocumentsDisplayDataForPension(documents, pensionProduct, showExpanded));
            }
            else
            {
                displayData.AddRange(CreateCurrentDocumentsDisplayDataForGeneralInsurance(documents, product, showExpanded));
            }

            displayData.AddRange(CreatePreviousDocumentsDisplayData(documents, product));
            return displayData;
        }

        /// <summary>
        /// A single tappable row whose command receives every future document, the lower-cased
        /// product type and the policy number, followed by a spacer that separates it from the
        /// current section.
        /// </summary>
        private IEnumerable<BaseDisplayData> CreateFutureDocumentsDisplayData(PolicyDocuments documents, string productType)
        {
            var displayData = new List<BaseDisplayData>();
            displayData.Add(new FutureDocumentsDisplayData(DocumentsStrings.FuturePolicyDocuments)
            {
                DisplayDataTappedCommand = _documentsCommandCreator.CreateViewFutureDocumentsCommand(documents.FutureDocuments, productType, _securePolicyNumber)
            });
            displayData.Add(new DocumentsSectionSpacerDisplayData());
            return displayData;
        }

        /// <summary>
        /// The header is always added. An empty or null current list shows the retry message
        /// instead of document rows, and a spacer closes the section either way.
        /// </summary>
        private IEnumerable<BaseDisplayData> CreateCurrentDocumentsDisplayDataForGeneralInsurance(PolicyDocuments documents, Product product, bool showExpanded)
        {
            var displayData = new List<BaseDisplayData>
            {
                new ListSectionHeaderDisplayData(DocumentsStrings.CurrentDocuments)
            };
            if (documents.CurrentDocuments.IsNotNullOrEmpty())
            {
                displayData.AddRange(CreateCurrentDocumentsDisplayData(documents, product, showExpanded, documents.CurrentDocuments));
            }
            else
            {
                var command = _documentsCommandCreator.CreateViewCurrentDocumentsCommand(product);

                displayData.Add(
                    new MessageWithLinkDisplayData(
                        DocumentsStrings.DocumentsRetrievalError,
                        new Tuple<string, IAsyncCommand>(DocumentsStrings.ClickHere, command)));
            }
            displayData.Add(new DocumentsSectionSpacerDisplayData());
            return displayData;
        }

        /// <summary>
        /// Only documents whose effective year equals the stored current year are listed, newest
        /// first. A null EffectiveDate makes both year comparisons false, so such a document falls
        /// in neither group. If there are no current-year documents but some older ones exist, a
        /// notice is shown instead. With neither, the section is left out entirely.
        /// </summary>
        private IEnumerable<BaseDisplayData> CreateCurrentDocumentsDisplayDataForPension(PolicyDocuments documents, Product product, bool showExpanded)
        {
            var displayData = new List<BaseDisplayData>();

            var currentYearDocuments = documents.CurrentDocuments?
                .Where(d => d.EffectiveDate?.Year == _currentYear)
                .OrderByDescending(d => d.EffectiveDate)
                .ToList();
            var previousYearDocuments = documents.CurrentDocuments?.Where(d => d.EffectiveDate?.Year < _currentYear).ToList();

            if (currentYearDocuments != null && currentYearDocuments.Any())
            {
                displayData.Add(new ListSectionHeaderDisplayData(DocumentsStrings.CurrentDocuments));
                displayData.AddRange(CreateCurrentDocumentsDisplayData(documents, product, showExpanded, currentYearDocuments));
                displayData.Add(new DocumentsSectionSpacerDisplayData());
            }
            else if (previousYearDocuments != null && previousYearDocuments.Any())
            {
                displayData.Add(new ListSectionHeaderDisplayData(DocumentsStrings.CurrentDocuments));
                // The link pairs empty text with a command that completes immediately, so the row
                // shows only the "no current year documents" message.
                displayData.Add(new MessageWithLinkDisplayData(DocumentsStrings.NoCurrentYearDocuments, Tuple.Create(string.Empty, (IAsyncCommand) new NonMvvmCrossAsyncCommand(() => Task.CompletedTask))));
                displayData.Add(new DocumentsSectionSpacerDisplayData());
            }

            return displayData;
        }

        /// <summary>
        /// Document rows are framed by two dividers. isNotLast is false only for the final visible
        /// row.
        /// </summary>
        private IEnumerable<BaseDisplayData> CreateCurrentDocumentsDisplayData(PolicyDocuments documents, Product product, bool showExpanded, IList<PolicyDocument> currentDocuments)
        {
            var displayData = new List<BaseDisplayData>
                    {
                        new DividerDisplayData(true)
                    };
            // Collapsed view keeps the first 5 entries in list order; for pension that is the
            // newest 5, because the list arrives sorted.
            var documentsToBeDisplayed = !showExpanded
                ? currentDocuments.Take(MaximumCurrentDocumentsCollapsed).ToList()
                : currentDocuments;
            for (var i = 0; i < documentsToBeDisplayed.Count; i++)
            {
                var isNotLast = i < documentsToBeDisplayed.Count - 1;
                var document = documentsToBeDisplayed[i];
                displayData.Add(
                    new DocumentItemDisplayData(documentsToBeDisplayed[i].FullName, isNotLast)
                    {
                        DisplayDataTappedCommand = _documentsCommandCreator.CreateViewCurrentDocumentCommand(document, product.ProductType.ToLower())
                    });
            }

            displayData.Add(new DividerDisplayData(true));
            // The "view all" row appears only when the list is collapsed and longer than the cap.
            // Its command rebuilds the whole screen from the same captured documents with
            // showExpanded true. For example, 7 documents show rows 1 to 5 plus "view all";
            // tapping shows all 7 and no "view all" row.
            if (currentDocuments.Count > MaximumCurrentDocumentsCollapsed && !showExpanded)
            {
                Func<Task> execute = () =>
                {
                    DisplayData = CreateDisplayDataForDocumentsPresent(documents, true, product);
                    return Task.CompletedTask;
                };
                displayData.Add(
                    new ViewAllDocumentsDisplayData(DocumentsStrings.ViewAllDocuments)
                    {
                        DisplayDataTappedCommand = new NonMvvmCrossAsyncCommand(execute)
                    });
            }

            return displayData;
        }

        /// <summary>
        /// For pension products, lists one row per earlier year that has documents. For other
        /// products, always adds a "my document is not listed" header with an online link, even
        /// when documents were found.
        /// </summary>
        private IEnumerable<BaseDisplayData> CreatePreviousDocumentsDisplayData(PolicyDocuments documents, Product product)
        {
            var displayData = new List<BaseDisplayData>();
            if (product is PensionProduct)
            {
                var predefinedYears = new List<string>
                {
                    _currentYear.ToString()
                };

                // Collects the distinct effective years as strings and removes the current year.
                // Except also drops duplicates, so several documents in one year give a single
                // entry. The years are then sorted descending as strings, which matches numeric
                // order for four-digit years.
                var years = documents.CurrentDocuments?
                    .GroupBy(d => d.EffectiveDate?.Date)
                    .Select(grp => grp.First())
                    .Select(d => d.EffectiveDate?.Year.ToString())
                    .Except(predefinedYears)
                    .OrderByDescending(y => y).ToList();
                // years is null when CurrentDocuments is null; the null-coalescing check treats
                // that like an empty list and adds nothing.
                if (years?.Any() ?? false)
                {
                    displayData.Add(new ListSectionHeaderDisplayData(DocumentsStrings.PreviousYearDocuments));
                    displayData.Add(new DividerDisplayData(true));
                    for (var i = 0; i < years.Count; i++)
                    {
                        var isNotLast = i < years.Count - 1;
                        // Selects every current document whose effective year string matches this
                        // row's year. The row's command receives these documents, the product
                        // type, the policy number and the year.
                        var docsForYear = documents.CurrentDocuments
                            .Where(d => d.EffectiveDate?.Year.ToString() == years[i]).ToList();
                        displayData.Add(new PreviousYearDocumentItemDisplayData(years[i], isNotLast)
                        {
                            DisplayDataTappedCommand = _documentsCommandCreator.CreateViewPreviousYearDocumentsCommand(
                                docsForYear,
                                product.ProductType.ToLower(),
                                _securePolicyNumber,
                                years[i])
                        });
                    }
                    // The closing divider pairs with the one after the header, framing the year
                    // rows the same way current document rows are framed.
                    displayData.Add(new DividerDisplayData(true));
                }
            }
            else
            {
                // The command opens previous documents for this product online through the "click
                // here" link.
                var command = _documentsCommandCreator.CreateViewPreviousDocumentsCommand(product);
                displayData.Add(new ListSectionHeaderDisplayData(DocumentsStrings.MyDocumentIsNotListed));
                displayData.Add(new MessageWithLinkDisplayData(
                    DocumentsStrings.ViewDocumentsOnline,
                    new Tuple<string, IAsyncCommand>(DocumentsStrings.ClickHere, command)));
            }

            return displayData;
        }
    }
}
