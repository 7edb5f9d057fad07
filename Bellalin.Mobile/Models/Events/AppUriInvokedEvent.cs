using System;

namespace Bellalin.Mobile.Models.Events
{
    /// <summary>
    /// An app link (solsavia://...) opened the app.
    /// </summary>
    public class AppUriInvokedEvent
    {
        public AppUriInvokedEvent(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }
}
