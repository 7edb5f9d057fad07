/*
 * PDF viewer for a pension document, shown in the secondary theme. The header flag is set before
 * the base OnCreate runs. After that, the document name and data are bound to the viewer's
 * properties, and the view model's SetUp is called only once those bindings exist.
 */
using Android.App;
using Android.Content.PM;
using Bellalin.Mobile.Views.Droid.Mvx.Pdf;
using SolsaVia.Core.ViewModels.Documents;

namespace SolsaVia.Droid.Views.Documents
{
    [Activity(Theme = "@style/Theme.Secondary", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PensionDocumentPdfViewerView : PdfViewerView<PensionDocumentPdfViewerViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            SetIsPrimaryHeader(false);
            base.OnCreate(bundle);

            Binder.BindPropertyToProperty(vm => vm.DocumentName, v => v.DocumentName);
            Binder.BindPropertyToProperty(vm => vm.DocumentData, v => v.DocumentData);

            ViewModel.SetUp();
        }
    }
}
