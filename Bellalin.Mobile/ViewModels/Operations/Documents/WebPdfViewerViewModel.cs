/*
 * Copies a web PDF's address and name out of the navigation context into two bindable properties
 * when the view starts. The view binds to these properties to load and title the document.
 */
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Documents
{
    // Shows a PDF that lives on the web; the navigation data's DocumentId is its address.
    public class WebPdfViewerViewModel : BaseViewModel
    {
        private string _documentUrl;
        private string _documentName;

        public string DocumentUrl
        {
            get => _documentUrl;
            // The setter is private, so only ViewIsInitializing fills it, through SetProperty so
            // bindings hear of the change.
            private set => SetProperty(ref _documentUrl, value);
        }

        public string DocumentName
        {
            get => _documentName;
            private set => SetProperty(ref _documentName, value);
        }

        public override void ViewIsInitializing()
        {
            // The base initialization runs before the navigation context is read.
            base.ViewIsInitializing();
            var navigationData = GetNavigationContext<PdfViewerNavigationData>();
            DocumentUrl = navigationData.DocumentId;
            DocumentName = navigationData.DocumentName;
        }
    }
}
