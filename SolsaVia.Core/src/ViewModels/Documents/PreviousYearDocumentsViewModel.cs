/*
 * Lists a year's policy documents with the newest effective date first, and reacts to document
 * retrieval events. ViewIsInitializing reads the navigation data, reports a fixed analytics tag
 * and builds the rows. The visibility callbacks connect both event-bus handlers while the view is
 * shown and dispose them when it is hidden. On success the code waits for the progress popup to
 * close, then opens the pension PDF viewer. On error it shows an alert that offers the policy's
 * current documents.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Documents;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Components;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Popup.Services;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Documents
{
  // ReSharper disable once ClassNeverInstantiated.Global
  public class PreviousYearDocumentsViewModel : BaseSolsaViaViewModel
  {
    /// <summary>
    /// The navigation year is inserted into the title format, so this only works after
    /// ViewIsInitializing has set _navigationData.
    /// </summary>
    public string Title
    {
      get => string.Format(DocumentsStrings.PreviousYearDocumentsTitleFormat, _navigationData.Year);
    }

    /// <summary>
    /// The rows are a divider, the documents sorted by descending EffectiveDate, then a divider;
    /// they are assigned in ViewIsInitializing.
    /// </summary>
    public IList<BaseDisplayData> DisplayData { get; private set; }
    private IDisposable _documentSuccessDisposable;
    private IDisposable _documentFailureDisposable;
    private PreviousYearDocumentsNavigationData _navigationData;
    private readonly IBasicRepository<Customer> _customerRepository;
    private readonly IDocumentsCommandCreator _documentsCommandCreator;
    public PreviousYearDocumentsViewModel(
      IAnalyticsTracker analyticsTracker, 
      IBasicRepository<Customer> customerRepository, 
      IDocumentsCommandCreator documentsCommandCreator) : base(analyticsTracker)
    {
      _customerRepository = customerRepository;
      _documentsCommandCreator = documentsCommandCreator;
    }

    public override void ViewIsInitializing()
    {
      base.ViewIsInitializing();
      
      // This must be assigned before CreateDisplayData runs, because the item commands read the
      // identifier from it.
      _navigationData = GetNavigationContext<PreviousYearDocumentsNavigationData>();
      
      AnalyticsTracker.ReportAppState(StringResources.Analytics.DocumentsTags.PreviousYearDocumentsTag);
      DisplayData = CreateDisplayData(_navigationData.Documents);
    }

    public override void ViewIsVisible()
    {
      base.ViewIsVisible();
      
      // Both handlers return Task and are connected with ConnectAsyncSequence; they stay connected
      // only until ViewIsNoLongerVisible.
      _documentSuccessDisposable = EventBus.ConnectAsyncSequence<DocumentRetrievalSuccessEvent>(OnDocumentRetrievalSuccess);
      _documentFailureDisposable = EventBus.ConnectAsyncSequence<DocumentRetrievalErrorEvent>(OnDocumentRetrievalFailure);
    }

    public override void ViewIsNoLongerVisible()
    {
      base.ViewIsNoLongerVisible();
      
      // Disposing and then nulling makes a repeated hide do nothing and lets the next
      // ViewIsVisible create new subscriptions.
      _documentSuccessDisposable?.TryDispose();
      _documentFailureDisposable?.TryDispose();
      
      _documentSuccessDisposable = null;
      _documentFailureDisposable = null;
      
      // A progress popup left open while the view was hidden is closed, since neither handler is
      // connected any more.
      SimplePopupPresenter.DismissProgress();
    }

    private async Task OnDocumentRetrievalSuccess(DocumentRetrievalSuccessEvent successEvent)
    {
      // The code waits for the progress popup to finish closing before it navigates to the pension
      // PDF viewer with the event's document id and name.
      await SimplePopupPresenter.DismissProgressAsync();
      var navigationData = new PdfViewerNavigationData
      {
        DocumentId = successEvent.DocumentId,
        DocumentName = successEvent.DocumentName
      };
      SimpleNavigator.NavigateTo<PensionDocumentPdfViewerViewModel>(navigationData.EncodeIntoDictionary());
    }

    private async Task OnDocumentRetrievalFailure(DocumentRetrievalErrorEvent successEvent)
    {
      await SimplePopupPresenter.DismissProgressAsync();
      // First throws when no customer product has the SecurePolicyNumber from the navigation data,
      // and then no alert is shown.
      var customer = await _customerRepository.Get<Customer>();
      var product = customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _navigationData.SecurePolicyNumber));

      // The Go Online button runs the current-documents command for the matched product, and
      // Cancel has a null command.
      var alert = new AlertViewModel
      {
        Title = DocumentsStrings.PolicyDocuments,
        Message = DocumentsStrings.DocumentRetrievalError,
        PositiveAction = Tuple.Create(ProductDisplayDataStrings.ButtonGoOnline, _documentsCommandCreator.CreateViewCurrentDocumentsCommand(product)),
        NegativeAction = Tuple.Create(Bellalin.Mobile.ViewModels.Resources.CommonStrings.Cancel, default(IAsyncCommand))
      };
      SimplePopupPresenter.ShowAlert(alert);
    }

    private IList<BaseDisplayData> CreateDisplayData(IList<PolicyDocument> documents)
    {
      var displayData = new List<BaseDisplayData>
      {
        new DividerDisplayData()
      };
      
      // Sorting happens before Select, so index follows descending EffectiveDate, and
      // documents.Count equals the sorted count. With three documents the flags are true, true,
      // false, so only the oldest document gets false. Each tap runs the current-document command
      // with the navigation identifier.
      displayData.AddRange(documents.OrderByDescending(d => d.EffectiveDate).Select((document, index) => new DocumentItemDisplayData(document.FullName, index != documents.Count - 1)
      {
        DisplayDataTappedCommand = _documentsCommandCreator.CreateViewCurrentDocumentCommand(document, _navigationData.Identifier)
      }));
      
      displayData.Add(new DividerDisplayData());
      
      return displayData;
    }
  }
}
