using MvvmCross.Navigation;
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.ViewModels.Operations.Documents;
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.Documents
{
  /// <summary>
  /// We have created this ViewModel because we need to
  /// register the DocumentPdfViewerViewModel against two views
  /// one for when it's being presented as a full screen
  /// </summary>
  [ExcludeFromCodeCoverage]
  public class PensionDocumentPdfViewerViewModel : DocumentPdfViewerViewModel
  {
    /// <summary>
    /// Adds no behaviour, so the PDF viewer can be registered against a second view type.
    /// </summary>
    public PensionDocumentPdfViewerViewModel(
      IViewDocumentPdfOperation viewDocumentPdfOperation,
      IAnalyticsTracker analyticsTracker) : base(viewDocumentPdfOperation, analyticsTracker)
    {
    }
  }
}
