/*
 * Single shared wrapper over the WebKit cookie manager: InsertCookie sets a cookie string for a
 * URL, and Flush writes pending cookies to persistent storage.
 */
using Android.Webkit;

namespace SolsaVia.Droid.Components.Cookies
{
	public class DroidCookieManager
	{

		public static DroidCookieManager Instance => _instance;

		private static readonly DroidCookieManager _instance = _instance ?? new DroidCookieManager();

		private DroidCookieManager()
		{
		}

		public void InsertCookie(string url, string value)
		{
			CookieManager.Instance.SetCookie(url, value);
		}
        
		public void Flush()
		{
			CookieManager.Instance.Flush();
		}
	}
}
