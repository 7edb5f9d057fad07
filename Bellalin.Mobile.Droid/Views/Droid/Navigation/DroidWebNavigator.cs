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

        public void OpenAppUrlExternally(string url) => _uriComponent.InvokeUriExternally(ToUri(url));

        private static Uri ToUri(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("No address to open", nameof(url));
            return new Uri(url.Trim(), UriKind.Absolute);
        }
    }
}
