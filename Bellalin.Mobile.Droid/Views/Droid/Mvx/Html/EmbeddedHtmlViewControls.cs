using Android.Webkit;

namespace Bellalin.Mobile.Views.Droid.Mvx.Html
{
    /// <summary>The controls of an EmbeddedHtmlView, found in its layout by the subclass.</summary>
    public class EmbeddedHtmlViewControls
    {
        public WebView WebView { get; set; }

        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; set; }
    }
}
