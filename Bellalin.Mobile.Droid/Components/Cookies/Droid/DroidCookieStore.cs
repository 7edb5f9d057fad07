/*
 * Clears every web view cookie and writes the change to storage at once.
 */
using Android.Webkit;
using Bellalin.Mobile.Application.Support.Analytics.Session;

namespace Bellalin.Mobile.Components.Cookies.Droid
{
    /// <summary>The web views' cookie store (Android's CookieManager).</summary>
    public class DroidCookieStore : INativeCookieHandler
    {
        public void DeleteCookies()
        {
            CookieManager.Instance.RemoveAllCookies(null);
            // Flush persists the removal instead of waiting for the manager's own sync.
            CookieManager.Instance.Flush();
        }
    }
}
