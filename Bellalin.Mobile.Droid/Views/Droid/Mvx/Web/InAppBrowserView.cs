using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Bellalin.Mobile.Views.Droid.Mvx.Web
{
    /// <summary>
    /// The app's own web view screen: loads the address given in the UrlExtra extra into a WebView
    /// that fills the screen; back returns to the previous page first, then closes the screen.
    /// </summary>
    [Activity(Label = "InAppBrowserView")]
    public class InAppBrowserView : Activity
    {
        public const string UrlExtra = "Bellalin.InAppBrowser.Url";

        public WebView WebView { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var layout = new FrameLayout(this);
            WebView = new WebView(this);
            WebView.Settings.JavaScriptEnabled = true;
            WebView.SetWebViewClient(new WebViewClient());
            layout.AddView(WebView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            SetContentView(layout);

            var url = Intent?.GetStringExtra(UrlExtra);
            Title = url;
            if (!string.IsNullOrEmpty(url))
                WebView.LoadUrl(url);
        }

        public override void OnBackPressed()
        {
            if (WebView != null && WebView.CanGoBack())
            {
                WebView.GoBack();
                return;
            }
            base.OnBackPressed();
        }
    }
}
