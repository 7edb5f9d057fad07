/*
 * Opens web addresses for view models. Internal and external opens go to IUriComponent after ToUri
 * has checked and trimmed the text. App links instead become an ACTION_VIEW intent started
 * directly on the app.
 */
using System;
using Bellalin.Mobile.Components.UriInvocation;
using Bellalin.Mobile.ViewModels.Navigation;

namespace Bellalin.Mobile.Views.Droid.Navigation
{
    /// <summary>IWebNavigator through the platform's IUriComponent.</summary>
    public class DroidWebNavigator : IWebNavigator
    {
        private readonly IUriComponent _uriComponent;

        public DroidWebNavigator(IUriComponent uriComponent)
        {
            _uriComponent = uriComponent ?? throw new ArgumentNullException(nameof(uriComponent));
        }

        public void OpenUrlInternally(string url) => _uriComponent.InvokeUriInternally(ToUri(url));

        public void OpenUrlExternally(string url) => _uriComponent.InvokeUriExternally(ToUri(url));

        /// <summary>A link the app itself takes (its app links) opens in the browser, not in the app again.</summary>
        public void OpenAppUrlExternally(string url) => Components.Droid.AndroidApp.StartActivity(
            new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(ToUri(url).ToString()))
            {
                // The system resolves the intent through this selector, the main activity of an
                // app in the browser category, so the link is not matched to this app's own link
                // handler.
                Selector = Android.Content.Intent.MakeMainSelectorActivity(Android.Content.Intent.ActionMain, Android.Content.Intent.CategoryAppBrowser)
            });

        private static Uri ToUri(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("No address to open", nameof(url));
            // Blank text throws ArgumentException here. Text that is not absolute, such as
            // "page.html", makes the Uri constructor throw UriFormatException.
            return new Uri(url.Trim(), UriKind.Absolute);
        }
    }
}
