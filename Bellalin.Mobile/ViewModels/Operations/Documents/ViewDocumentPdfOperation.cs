using System;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Logging;
using Bellalin.Mobile.Presentation.Popup.ViewModels;
using Bellalin.Mobile.Services.Customer;
using Bellalin.Mobile.ViewModels.Mvx;
using Bellalin.Mobile.ViewModels.Resources;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Operations.Documents
{
    /// <summary>
    /// Fetches a policy document's PDF (GET api/documents/{id}) for a viewer screen. The viewer
    /// shows DocumentName and DocumentData under those names; both are raised on the containing
    /// view model once known. A document that cannot be fetched leaves DocumentData null and says
    /// so in an alert.
    /// </summary>
    public class ViewDocumentPdfOperation : IViewDocumentPdfOperation
    {
        private readonly ICustomerService _customerService;

        public ViewDocumentPdfOperation(ICustomerService customerService)
        {
            _customerService = customerService;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public byte[] DocumentData { get; private set; }

        public string DocumentName { get; private set; }

        public async Task Initialize(ViewDocumentPdfOperationModel model)
        {
            DocumentName = model.DocumentName;
            Raise(nameof(DocumentName));

            var answer = await _customerService.GetDocument(model.DocumentId).ConfigureAwait(false);
            if (answer.Error != null || answer.ResultData == null || answer.ResultData.Length == 0)
            {
                Logger.Log("Document " + model.DocumentId + " could not be fetched: " + (answer.Error?.GetType().Name ?? "no content"), nameof(ViewDocumentPdfOperation));
                ContainingViewModel?.SimplePopupPresenter?.ShowAlert(new AlertViewModel
                {
                    Message = DocumentsStrings.DocumentRetrievalError,
                    NeutralAction = Tuple.Create(Resources.CommonStrings.Ok, (Application.Support.Async.Command.IAsyncCommand)null)
                });
                return;
            }

            DocumentData = answer.ResultData;
            Raise(nameof(DocumentData));
        }

        private void Raise(string propertyName) => (ContainingViewModel as MvxNotifyPropertyChanged)?.RaisePropertyChanged(propertyName);
    }
}
