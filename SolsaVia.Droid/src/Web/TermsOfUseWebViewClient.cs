/*
 * WebViewClient that first lets the terms view model handle each URL about to load. If the view
 * model declines a tel: link, the client opens it with an ACTION_VIEW intent instead.
 */
using Android.Content;
using Android.Net;
using Android.Webkit;
using SolsaVia.Core.ViewModels.Terms;

namespace SolsaVia.Droid.Views.Web
{
    public class TermsOfUseWebViewClient: WebViewClient
    {
        private const string TelPrefix = "tel:";
        private readonly BaseTermsOfUseViewModel _viewModel;
        private readonly Context _context;

        public TermsOfUseWebViewClient(BaseTermsOfUseViewModel viewModel, Context context)
        {
            _viewModel = viewModel;
            _context = context;
        }
        
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            var handled = _viewModel.HandleUrl(url).GetAwaiter().GetResult();
            // The URL is lowercased before the prefix check, so "TEL:" also matches. Returning
            // false lets the WebView load any other unhandled URL itself.
            if (!handled && url.ToLower().StartsWith(TelPrefix))
            {
                var intent = new Intent(Intent.ActionView, Uri.Parse(url));
                _context.StartActivity(intent);
                handled = true;
            }

            return handled;
        }
    }
}
