using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Documents
{
    public interface IViewDocumentPdfOperation
    {
        IBaseViewModel ContainingViewModel { get; set; }

        // The downloaded document, null until Initialize has fetched it.
        byte[] DocumentData { get; }

        string DocumentName { get; }

        Task Initialize(ViewDocumentPdfOperationModel model);
    }
}
