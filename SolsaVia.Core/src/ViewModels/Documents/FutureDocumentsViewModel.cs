/*
 * Shows the policy documents passed in through navigation data and reacts to document retrieval
 * events. SetUp must run first: it reads the navigation data, reports an analytics page tag and
 * builds the rows that the view binds. ViewIsVisible connects a success handler and an error
 * handler to the event bus, and ViewIsNoLongerVisible disconnects them. A success event opens the
 * PDF viewer with the document's id and name. An error event shows an alert that offers to view
 * the policy's current documents instead.
 */
using SolsaVia.Core.Commands;
using SolsaVia.Core.StringResources;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Events;
using Bellalin.Mobile.Presentation.Popup.Services;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Documents;
using Bellalin.Mobile.ViewModels.DisplayData.StringResources;
using Bellalin.Mobile.ViewModels.Navigation.Data;
using Bellalin.Mobile.ViewModels.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Application.Support.Bus;
using Bellalin.Mobile.Components;
using Bellalin.Mobile.Services;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.ViewModels.Documents
{
  // ReSharper disable once ClassNeverInstantiated.Global
  public class FutureDocumentsViewModel : BaseSolsaViaViewModel
  {
    /// <summary>
    /// The rows are a divider, one item per document in navigation order, then a closing divider;
    /// this stays null until SetUp runs.
    /// </summary>
    public IList<BaseDisplayData> DisplayData { get; private set; }
    /// <summary>
    /// These subscriptions exist only while the view is visible; ViewIsNoLongerVisible disposes and
    /// clears them.
    /// </summary>
    private IDisposable _documentSuccessDisposable;
    private IDisposable _documentFailureDisposable;
    /// <summary>
    /// SetUp assigns this before calling CreateDisplayData, and the failure handler reads it later,
    /// so SetUp must run before either.
    /// </summary>
    private FutureDocumentsNavigationData _navigationData;
    private readonly IDocumentsCommandCreator _commandCreator;
    private readonly IBasicRepository<Customer> _customerRepository;

    public FutureDocumentsViewModel(IAnalyticsTracker analyticsTracker, IDocumentsCommandCreator commandCreator, IBasicRepository<Customer> customerRepository) : base(analyticsTracker)
    {
      _commandCreator = commandCreator;
      _customerRepository = customerRepository;
    }

    public void SetUp()
    {
      _navigationData = GetNavigationContext<FutureDocumentsNavigationData>();
      AnalyticsTracker.ReportAppState(GetPageTag(_navigationData.Identifier));
      DisplayData = CreateDisplayData(_navigationData.Documents);
    }

    public override void ViewIsVisible()
    {
      base.ViewIsVisible();

      // Success uses Connect with a synchronous handler, while failure uses ConnectAsyncSequence
      // with a Task-returning handler that awaits the customer repository.
      _documentSuccessDisposable = EventBus.Connect<DocumentRetrievalSuccessEvent>(OnDocumentRetrievalSuccess);
      _documentFailureDisposable = EventBus.ConnectAsyncSequence<DocumentRetrievalErrorEvent>(OnDocumentRetrievalFailure);
    }

    public override void ViewIsNoLongerVisible()
    {
      base.ViewIsNoLongerVisible();

      // The fields are nulled after disposal so that a repeated hide finds nothing to dispose and
      // the next ViewIsVisible starts with fresh subscriptions.
      _documentSuccessDisposable?.TryDispose();
      _documentFailureDisposable?.TryDispose();

      _documentSuccessDisposable = null;
      _documentFailureDisposable = null;

      // Any progress popup still showing is closed here, because no handler stays connected to
      // close it once the view is hidden.
      SimplePopupPresenter.DismissProgress();
    }

    private void OnDocumentRetrievalSuccess(DocumentRetrievalSuccessEvent successEvent)
    {
      SimplePopupPresenter.DismissProgress();
      var navigationData = new PdfViewerNavigationData
      {
        DocumentId = successEvent.DocumentId,
        DocumentName = successEvent.DocumentName
      };
      // Navigation runs through the main-thread component; the document id and name are encoded
      // into a dictionary for the viewer.
      MainThreadComponent.RunOnMainThread(() => SimpleNavigator.NavigateTo<DocumentPdfViewerViewModel>(navigationData.EncodeIntoDictionary()));
    }

    private async System.Threading.Tasks.Task OnDocumentRetrievalFailure(DocumentRetrievalErrorEvent successEvent)
    {
      SimplePopupPresenter.DismissProgress();
      // The customer is loaded to find the product whose SecurePolicyNumber equals the one in the
      // navigation data; First throws if none matches, so no alert appears in that case.
      var customer = await _customerRepository.Get<Customer>();
      var product = customer.Products.First(p => string.Equals(p.SecurePolicyNumber, _navigationData.SecurePolicyNumber));

      var alert = new AlertViewModel
      {
        Title = DocumentsStrings.FutureDocuments,
        Message = DocumentsStrings.DocumentRetrievalError,
        PositiveAction = Tuple.Create(ProductDisplayDataStrings.ButtonGoOnline, _commandCreator.CreateViewCurrentDocumentsCommand(product)),
        NegativeAction = Tuple.Create(StringResources.CommonStrings.Cancel, default(IAsyncCommand))
      };
      // The positive button opens the matched product's current documents; Cancel carries a null
      // command.
      SimplePopupPresenter.ShowAlert(alert);
    }

    private static string GetPageTag(string reportingIdentifier)
    {
      // SetUp reports this app-state tag, which is built by inserting the navigation identifier
      // into the documents reporting format.
      return string.Format(StringResources.Analytics.DocumentsTags.AdditionalDocumentReportingFormat, reportingIdentifier);
    }

    private IList<BaseDisplayData> CreateDisplayData(IList<PolicyDocument> documents)
    {
      var displayData = new List<BaseDisplayData>
      {
        new DividerDisplayData()
      };
      
      // The second constructor argument is false only for the last document: with three documents,
      // indexes 0 and 1 give true and index 2 gives false. Each item's tap command is built for
      // its own document and the navigation identifier.
      displayData.AddRange(documents.Select((document, index) => new DocumentItemDisplayData(document.FullName, index != documents.Count - 1)
      {
        DisplayDataTappedCommand = _commandCreator.CreateViewFutureDocumentCommand(document, _navigationData.Identifier)
      }));
      
      displayData.Add(new DividerDisplayData());
      
      return displayData;
    }
  }
}
