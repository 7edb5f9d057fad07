using System;
using System.Text;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pdf
{
    /// <summary>
    /// A screen showing a PDF document: a toolbar titled with DocumentName (with an up button) and
    /// the document, set through DocumentData (its bytes; the subclass binds both from its view
    /// model with Binder, then sets the view model up). No pages are drawn here: the body says which
    /// document is open and how many pages it has. SetIsPrimaryHeader (before base.OnCreate) picks
    /// the primary or the secondary header style.
    /// </summary>
    public class PdfViewerView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![a-zA-Z])", RegexOptions.Compiled);

        private ViewBinder<TViewModel, PdfViewerView<TViewModel>> _binder;
        private string _documentName;
        private byte[] _documentData;
        private TextView _labelDocumentName;
        private TextView _labelDocumentInfo;

        /// <summary>Binds the view model to this screen's DocumentName / DocumentData (and to actions).</summary>
        public new ViewBinder<TViewModel, PdfViewerView<TViewModel>> Binder
            => _binder ?? (_binder = new ViewBinder<TViewModel, PdfViewerView<TViewModel>>(() => ViewModel, () => this));

        public bool IsPrimaryHeader { get; private set; } = true;

        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; private set; }

        public string DocumentName
        {
            get => _documentName;
            set
            {
                _documentName = value;
                UiThread.Run(ShowDocument);
            }
        }

        public byte[] DocumentData
        {
            get => _documentData;
            set
            {
                _documentData = value;
                UiThread.Run(ShowDocument);
            }
        }

        /// <summary>The number of pages of DocumentData (0 when there is none or it is not a PDF).</summary>
        public int PageCount
        {
            get
            {
                if (_documentData == null || _documentData.Length < 5 || Encoding.ASCII.GetString(_documentData, 0, 5) != "%PDF-")
                    return 0;
                return PageObject.Matches(Encoding.ASCII.GetString(_documentData)).Count;
            }
        }

        /// <summary>Primary (true) or secondary header; call before base.OnCreate.</summary>
        public void SetIsPrimaryHeader(bool isPrimaryHeader) => IsPrimaryHeader = isPrimaryHeader;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var root = new LinearLayout(this) { Orientation = Orientation.Vertical };
            Toolbar = new AndroidX.AppCompat.Widget.Toolbar(this) { Id = View.GenerateViewId() };
            root.AddView(Toolbar);
            _labelDocumentName = new TextView(this) { Id = View.GenerateViewId() };
            root.AddView(_labelDocumentName);
            _labelDocumentInfo = new TextView(this) { Id = View.GenerateViewId() };
            root.AddView(_labelDocumentInfo);
            SetContentView(root);

            SetSupportActionBar(Toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            ShowDocument();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _binder?.Dispose();
        }

        private void ShowDocument()
        {
            if (_labelDocumentName == null)
                return;
            SupportActionBar.Title = _documentName;
            _labelDocumentName.Text = _documentName;
            if (_documentData == null)
            {
                _labelDocumentInfo.Text = null;
                _labelDocumentInfo.Visibility = ViewStates.Gone;
                return;
            }

            var pages = PageCount;
            _labelDocumentInfo.Text = pages == 0
                ? "The document cannot be shown"
                : pages == 1 ? "PDF document, 1 page" : "PDF document, " + pages + " pages";
            _labelDocumentInfo.Visibility = ViewStates.Visible;
        }
    }
}
