// Stand-in of android.webkit WebView, WebViewClient, WebSettings, CookieManager (host stand-in, plain).
// No page is fetched or rendered. Loading a URL records it, tells the client (OnPageStarted now,
// OnPageFinished on the main-thread queue) and raises WebView.UrlLoading, the host's hook, so the
// host can print where a web journey goes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Webkit
{
    /// <summary>What the host hears when a WebView loads something (stand-in only).</summary>
    public sealed class WebViewLoadEventArgs : EventArgs
    {
        public WebViewLoadEventArgs(string url, string data, string mimeType)
        {
            Url = url;
            Data = data;
            MimeType = mimeType;
        }

        /// <summary>The URL loaded (the base URL for LoadDataWithBaseURL, "about:blank" for bare data).</summary>
        public string Url { get; }

        /// <summary>The HTML given to LoadData/LoadDataWithBaseURL, or null for a URL load.</summary>
        public string Data { get; }

        public string MimeType { get; }
    }

    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : Android.Widget.AbsoluteLayout
    {
        readonly List<string> history = new List<string>();
        readonly Dictionary<string, Java.Lang.Object> javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
        WebViewClient client;

        /// <summary>Raised on the loading thread whenever any WebView loads a URL or data: the
        /// host runner prints the URL (stand-in only).</summary>
        public static event EventHandler<WebViewLoadEventArgs> UrlLoading;

        public WebView(Context context) : this(context, null)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr, 0)
        {
        }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public string OriginalUrl { get; private set; }

        public string Title { get; private set; }

        public int Progress { get; private set; }

        /// <summary>The HTML last given to LoadData/LoadDataWithBaseURL (stand-in only).</summary>
        public string LoadedData { get; private set; }

        public WebViewClient WebViewClient => client;

        public WebChromeClient WebChromeClient { get; private set; }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public virtual void LoadUrl(string url) => Load(url, null, null, true);

        /// <summary>
        /// The extra headers are dropped, while Android sends them with the request.
        /// </summary>
        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders) => LoadUrl(url);

        /// <summary>
        /// Loads the URL as a plain load and drops the body, while Android posts the data for a
        /// network URL.
        /// </summary>
        public void PostUrl(string url, byte[] postData) => LoadUrl(url);

        /// <summary>
        /// The encoding is ignored, so base64 data is kept as given, while Android decodes it when
        /// the encoding is "base64".
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding) => Load("about:blank", data, mimeType ?? "text/html", true);

        /// <summary>
        /// historyUrl is ignored and the base URL goes into history, while Android uses historyUrl
        /// as the history entry.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) =>
            Load(baseUrl ?? "about:blank", data, mimeType ?? "text/html", true);

        void Load(string url, string data, string mimeType, bool addToHistory)
        {
            Url = url;
            // OriginalUrl keeps the first URL this view ever loaded, while Android reports the
            // original URL of the current page.
            OriginalUrl = OriginalUrl ?? url;
            LoadedData = data;
            Progress = 10;
            // The title is the URL itself and OnReceivedTitle is never called, while Android takes
            // the page's own title.
            Title = url;
            if (addToHistory && (history.Count == 0 || history[history.Count - 1] != url))
                history.Add(url);
            UrlLoading?.Invoke(this, new WebViewLoadEventArgs(url, data, mimeType));
            client?.OnPageStarted(this, url, null);
            WebChromeClient?.OnProgressChanged(this, Progress);
            var loaded = url;
            Post(() =>
            {
                if (Url != loaded)
                    return;
                Progress = 100;
                WebChromeClient?.OnProgressChanged(this, 100);
                client?.OnPageFinished(this, loaded);
            });
        }

        /// <summary>The page navigates to a URL (a link tapped inside it, a redirect): the
        /// client may take it over (ShouldOverrideUrlLoading); else the view loads it. Returns
        /// true when the client took it (stand-in only: the host's input).</summary>
        public bool Navigate(string url)
        {
            var request = new WebResourceRequest(url);
            if (client != null && client.ShouldOverrideUrlLoading(this, request))
                return true;
            Load(url, null, null, true);
            return false;
        }

        public bool CanGoBack() => history.Count > 1;

        public void GoBack()
        {
            if (!CanGoBack())
                return;
            // The dropped entry is lost, so there is no forward history, while Android keeps it
            // for GoForward.
            history.RemoveAt(history.Count - 1);
            Load(history[history.Count - 1], null, null, false);
        }

        public bool CanGoForward() => false;

        public void GoForward()
        {
        }

        public void Reload()
        {
            if (Url != null)
                Load(Url, LoadedData, null, false);
        }

        /// <summary>
        /// Does nothing here, while Android stops the current load.
        /// </summary>
        public void StopLoading()
        {
        }

        public void ClearHistory()
        {
            if (history.Count > 1)
                history.RemoveRange(0, history.Count - 1);
        }

        public void ClearCache(bool includeDiskFiles)
        {
        }

        public void ClearFormData()
        {
        }

        public void Destroy()
        {
            client = null;
            WebChromeClient = null;
        }

        public void OnPause()
        {
        }

        public void OnResume()
        {
        }

        /// <summary>
        /// The object is only stored and no script ever sees it, while Android exposes it to the
        /// page's JavaScript from the next load.
        /// </summary>
        public void AddJavascriptInterface(Java.Lang.Object @object, string name) => javascriptInterfaces[name] = @object;

        public void RemoveJavascriptInterface(string name) => javascriptInterfaces.Remove(name);

        /// <summary>No script runs: the callback gets "null" (as Android when the script
        /// returns nothing).</summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            if (resultCallback != null)
                Post(() => resultCallback.OnReceiveValue(new Java.Lang.String("null")));
        }

        public static void SetWebContentsDebuggingEnabled(bool enabled)
        {
        }
    }

    public enum CacheModes
    {
        Default = -1,
        Normal = 0,
        CacheElseNetwork = 1,
        NoCache = 2,
        CacheOnly = 3,
    }

    public enum MixedContentHandling
    {
        AlwaysAllow = 0,
        NeverAllow = 1,
        CompatibilityMode = 2,
    }

    [Register("android/webkit/WebSettings", DoNotGenerateAcw = true)]
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool DatabaseEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool AllowFileAccess { get; set; } = true;
        public bool AllowContentAccess { get; set; } = true;
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool MediaPlaybackRequiresUserGesture { get; set; } = true;
        public bool LoadsImagesAutomatically { get; set; } = true;
        /// <summary>
        /// Setting null or empty keeps that value here, while Android falls back to the default
        /// user agent.
        /// </summary>
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/120.0 Mobile Safari/537.36";
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public MixedContentHandling MixedContentMode { get; set; } = MixedContentHandling.NeverAllow;
        public int TextZoom { get; set; } = 100;
        public string DefaultTextEncodingName { get; set; } = "UTF-8";

        public void SetSupportZoom(bool support) => SupportZoom = support;

        public bool SupportZoom { get; private set; } = true;

        public void SetSupportMultipleWindows(bool support)
        {
        }

        public static string GetDefaultUserAgent(Context context) => new WebSettings().UserAgentString;
    }

    [Register("android/webkit/WebResourceRequest", "", "Android.Webkit.IWebResourceRequestInvoker")]
    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
        bool IsRedirect { get; }
        bool HasGesture { get; }
        string Method { get; }
        IDictionary<string, string> RequestHeaders { get; }
    }

    [Register("android/webkit/WebResourceRequestImpl", DoNotGenerateAcw = true)]
    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url)
        {
            Url = Android.Net.Uri.Parse(url);
        }

        public Android.Net.Uri Url { get; }
        /// <summary>
        /// These are fixed answers for every request, while Android reports them per request.
        /// </summary>
        public bool IsForMainFrame => true;
        public bool IsRedirect => false;
        public bool HasGesture => true;
        public string Method => "GET";
        public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
    }

    [Register("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
    public class WebResourceError : Java.Lang.Object
    {
        public WebResourceError(ClientError errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description == null ? null : new Java.Lang.String(description);
        }

        public ClientError ErrorCode { get; }

        public Java.Lang.ICharSequence Description { get; }
    }

    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        Connect = -6,
        Timeout = -8,
        BadUrl = -12,
    }

    [Register("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, System.IO.Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            Data = data;
        }

        public string MimeType { get; }
        public string Encoding { get; }
        public System.IO.Stream Data { get; }
        public int StatusCode { get; set; } = 200;
    }

    [Register("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient()
        {
        }

        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) =>
            ShouldOverrideUrlLoading(view, request?.Url?.ToString());

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnLoadResource(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }

        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;
    }

    [Register("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient()
        {
        }

        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnProgressChanged(WebView view, int newProgress)
        {
        }

        public virtual void OnReceivedTitle(WebView view, string title)
        {
        }
    }

    [Register("android/webkit/ValueCallback", "", "Android.Webkit.IValueCallbackInvoker")]
    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    /// <summary>The web views' cookie jar: cookies by host, as name=value pairs.</summary>
    [Register("android/webkit/CookieManager", DoNotGenerateAcw = true)]
    public class CookieManager : Java.Lang.Object
    {
        static readonly CookieManager instance = new CookieManager();
        readonly Dictionary<string, Dictionary<string, string>> jar = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        readonly object sync = new object();

        protected CookieManager()
        {
        }

        public static CookieManager Instance => instance;

        public bool AcceptCookie { get; private set; } = true;

        public void SetAcceptCookie(bool accept) => AcceptCookie = accept;

        public void SetAcceptThirdPartyCookies(WebView webview, bool accept)
        {
        }

        /// <summary>How many times Flush was called (stand-in only).</summary>
        public int FlushCount { get; private set; }

        static string HostOf(string url)
        {
            if (System.Uri.TryCreate(url, UriKind.Absolute, out var uri))
                return uri.Host;
            return url?.Split('/')[0] ?? string.Empty;
        }

        public virtual void SetCookie(string url, string value)
        {
            // Only the name, value and expiry are used, and cookies are kept under the URL's host,
            // while Android also honors Domain, Path and Secure.
            if (!AcceptCookie || string.IsNullOrEmpty(value))
                return;
            var pair = value.Split(';')[0];
            var equals = pair.IndexOf('=');
            var name = (equals < 0 ? pair : pair.Substring(0, equals)).Trim();
            var content = equals < 0 ? string.Empty : pair.Substring(equals + 1).Trim();
            var expired = value.Split(';').Skip(1).Select(p => p.Trim())
                .Any(p => p.StartsWith("expires=", StringComparison.OrdinalIgnoreCase) &&
                          DateTime.TryParse(p.Substring(8), out var expires) && expires.ToUniversalTime() < DateTime.UtcNow
                          || p.Equals("max-age=0", StringComparison.OrdinalIgnoreCase));
            lock (sync)
            {
                var host = HostOf(url);
                if (!jar.TryGetValue(host, out var cookies))
                    jar[host] = cookies = new Dictionary<string, string>();
                if (expired)
                    cookies.Remove(name);
                else
                    cookies[name] = content;
            }
        }

        public virtual void SetCookie(string url, string value, IValueCallback callback)
        {
            SetCookie(url, value);
            // The callback gets null, while Android passes a Boolean telling whether the cookie
            // was set.
            callback?.OnReceiveValue(null);
        }

        /// <summary>"name=value; name2=value2" for the URL's host (and its parent domains), or null.</summary>
        public virtual string GetCookie(string url)
        {
            var host = HostOf(url);
            lock (sync)
            {
                // Matches by host and parent domains only, ignoring path and Secure, which Android
                // checks.
                var found = jar.Where(pair => host.Equals(pair.Key, StringComparison.OrdinalIgnoreCase) || host.EndsWith("." + pair.Key.TrimStart('.'), StringComparison.OrdinalIgnoreCase))
                    .SelectMany(pair => pair.Value.Select(c => c.Key + "=" + c.Value)).ToList();
                return found.Count == 0 ? null : string.Join("; ", found);
            }
        }

        public bool HasCookies
        {
            get
            {
                lock (sync)
                    return jar.Values.Any(c => c.Count > 0);
            }
        }

        public virtual void RemoveAllCookies(IValueCallback callback)
        {
            lock (sync)
                jar.Clear();
            callback?.OnReceiveValue(null);
        }

        public void RemoveAllCookie() => RemoveAllCookies(null);

        /// <summary>
        /// Removes nothing before calling back with null, while Android removes cookies with no
        /// expiry and reports whether any were removed.
        /// </summary>
        public virtual void RemoveSessionCookies(IValueCallback callback) => callback?.OnReceiveValue(null);

        /// <summary>
        /// Removes nothing, while Android removes the session cookies.
        /// </summary>
        public void RemoveSessionCookie()
        {
        }

        public virtual void Flush() => FlushCount++;
    }
}
