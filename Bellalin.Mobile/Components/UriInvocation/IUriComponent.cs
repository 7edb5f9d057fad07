using System;

namespace Bellalin.Mobile.Components.UriInvocation
{
    public interface IUriComponent
    {
        /// <summary>
        /// Opens the address in the device's browser (or the app that handles it).
        /// </summary>
        void InvokeUriExternally(Uri uri);

        /// <summary>
        /// Opens the address inside the app.
        /// </summary>
        void InvokeUriInternally(Uri uri);
    }
}
