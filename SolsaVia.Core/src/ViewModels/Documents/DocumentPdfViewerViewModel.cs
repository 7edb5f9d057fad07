/*
 * Shows a PDF document that is loaded through a view-document operation. SetUp reads the
 * navigation context and builds an operation model from its id and name. It hands that model to
 * the operation only when the id is present. The two properties read straight through to the
 * operation, so they show whatever data and name it currently holds.
 */
using Bellalin.Mobile.Application.Support.Analytics;
using Bellalin.Mobile.Application.Support.Diagnostics.Logging;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.ViewModels;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.ViewModels.Operations.Documents;

namespace SolsaVia.Core.ViewModels.Documents
{
    public class DocumentPdfViewerViewModel : BaseSolsaViaViewModel
    {
        private readonly IViewDocumentPdfOperation _viewDocumentPdfOperation;

        /// <summary>
        /// Not cached here: each read asks the operation, so the value changes whenever the
        /// operation's data changes.
        /// </summary>
        public byte[] DocumentData => _viewDocumentPdfOperation.DocumentData;

        public string DocumentName => _viewDocumentPdfOperation.DocumentName;

        public DocumentPdfViewerViewModel(IViewDocumentPdfOperation viewDocumentPdfOperation, IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
            _viewDocumentPdfOperation = viewDocumentPdfOperation;
        }

        /// <summary>
        /// Call after navigation has set the context; an empty or missing document id leaves the
        /// operation uninitialized.
        /// </summary>
        public void SetUp()
        {
            var navigationData = this.GetNavigationContext<PdfViewerNavigationData>();

            if (navigationData.DocumentId.IsNotNullOrEmpty())
            {
                // This is set before Initialize, so the operation already has its owning view
                // model when initialization runs.
                _viewDocumentPdfOperation.ContainingViewModel = this;

                var operationModel = new ViewDocumentPdfOperationModel()
                {
                    DocumentId = navigationData.DocumentId,
                    DocumentName = navigationData.DocumentName
                };

                _viewDocumentPdfOperation.Initialize(operationModel);
            }
        }
    }
}
