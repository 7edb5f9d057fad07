/*
 * Shows a PDF document screen in portrait. After the base viewer is created, it binds the view
 * model's document name and document bytes onto the same-named properties of this activity, then
 * calls the view model's SetUp.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.Views.Droid.Mvx.Pdf;
using SolsaVia.Core.ViewModels.Documents;

namespace SolsaVia.Droid.Views.Documents
{
    [Activity(Theme = "@style/Theme.Primary",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class DocumentPdfViewerView : PdfViewerView<DocumentPdfViewerViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            SetIsPrimaryHeader(true);
            base.OnCreate(bundle);

            // Bind properties.
            // The name and the bytes are bound separately, so the view may get one before the
            // other.
            Binder.BindPropertyToProperty(new PropertyToPropertyBindingDescription<DocumentPdfViewerViewModel, DocumentPdfViewerView, string>
            {
                DestinationObject = this,
                SourceObject = ViewModel,
                SourcePropertyExpression = (vm) => ViewModel.DocumentName,
                DestinationPropertyExpression = (v) => v.DocumentName
            });

            Binder.BindPropertyToProperty(new PropertyToPropertyBindingDescription<DocumentPdfViewerViewModel, DocumentPdfViewerView, byte[]>
            {
                DestinationObject = this,
                SourceObject = ViewModel,
                SourcePropertyExpression = (vm) => ViewModel.DocumentData,
                DestinationPropertyExpression = (v) => v.DocumentData
            });

            // SetUp runs only after both bindings exist, so any name or bytes it assigns reach the
            // view through them.
            ViewModel.SetUp();
        }
    }
}
