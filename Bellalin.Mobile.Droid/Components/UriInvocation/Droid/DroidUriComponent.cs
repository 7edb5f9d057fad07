using System;
using Android.Content;
using Bellalin.Mobile.Components.Droid;
using Bellalin.Mobile.Views.Droid.Mvx.Web;

namespace Bellalin.Mobile.Components.UriInvocation.Droid
{
    /// <summary>
    /// Externally: an ACTION_VIEW intent for the address (the browser or the app that handles it).
    /// Internally: a web address opens in the app's own web view screen (InAppBrowserView); any
    /// other address (the app's own scheme) goes as an ACTION_VIEW intent to this app only.
    /// </summary>
    public class DroidUriComponent : IUriComponent
    {
        public void InvokeUriExternally(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            AndroidApp.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())));
        }

        public void InvokeUriInternally(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException(nameof(uri));
            if (uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                var intent = new Intent(AndroidApp.Context, typeof(InAppBrowserView));
                intent.PutExtra(InAppBrowserView.UrlExtra, uri.ToString());
                AndroidApp.StartActivity(intent);
                return;
            }
            var viewIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString()));
            viewIntent.SetPackage(AndroidApp.Context.PackageName);
            AndroidApp.StartActivity(viewIntent);
        }
    }
}
