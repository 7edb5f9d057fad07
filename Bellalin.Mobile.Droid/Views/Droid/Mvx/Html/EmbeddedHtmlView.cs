using System;
using System.ComponentModel;
using Android.OS;
using Android.Webkit;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.Views.Droid.Mvx.Html
{
    /// <summary>
    /// A screen showing an HTML page held by its view model (terms, privacy notice...): the
    /// subclass names the layout and its WebView and toolbar; the toolbar (the action bar, with
    /// an up button) shows ViewModelTitle and the WebView HtmlContent, both read again when the
    /// view model reports a change. A link tapped in the page goes to HandleUrlFunc first: when it
    /// returns true the view model took it, else the WebView opens it.
    /// </summary>
    public abstract class EmbeddedHtmlView<TViewModel> : BaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
        private const string MimeType = "text/html";
        private const string Encoding = "UTF-8";

        private string _shownHtml;
        private TViewModel _subscribed;

        protected abstract int LayoutId { get; }

        protected abstract string ViewModelTitle { get; }

        protected abstract string HtmlContent { get; }

        /// <summary>Takes a tapped link's URL; true when it was handled (the page stays).</summary>
        protected virtual Func<string, bool> HandleUrlFunc => null;

        public EmbeddedHtmlViewControls Controls { get; private set; }

        protected abstract void AssignControls(EmbeddedHtmlViewControls controlsModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutId);
            Controls = new EmbeddedHtmlViewControls();
            AssignControls(Controls);

            SetSupportActionBar(Controls.Toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Controls.WebView.Settings.JavaScriptEnabled = true;
            Controls.WebView.SetWebViewClient(new UrlHandlingWebViewClient(url => HandleUrlFunc?.Invoke(url) ?? false));

            if (ViewModel != null)
            {
                _subscribed = ViewModel;
                _subscribed.PropertyChanged += OnViewModelPropertyChanged;
            }

            ShowContent();
        }

        protected override void OnDestroy()
        {
            if (_subscribed != null)
            {
                _subscribed.PropertyChanged -= OnViewModelPropertyChanged;
                _subscribed = null;
            }
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var webView = Controls.WebView;
            if (webView.Url != null && webView.Url != "about:blank" && webView.CanGoBack())
            {
                webView.GoBack();
                return;
            }
            base.OnBackPressed();
        }

        /// <summary>Shows the view model's current title and page (the page only when it changed).</summary>
        protected virtual void ShowContent()
        {
            SupportActionBar.Title = ViewModelTitle;

            var html = HtmlContent;
            if (!string.IsNullOrEmpty(html) && html != _shownHtml)
            {
                _shownHtml = html;
                Controls.WebView.LoadDataWithBaseURL(null, html, MimeType, Encoding, null);
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) => UiThread.Run(ShowContent);

        private sealed class UrlHandlingWebViewClient : WebViewClient
        {
            private readonly Func<string, bool> _handleUrl;

            public UrlHandlingWebViewClient(Func<string, bool> handleUrl)
            {
                _handleUrl = handleUrl;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url) => url != null && _handleUrl(url);
        }
    }
}
