namespace Bellalin.Mobile.Application.Support.Analytics.Session
{
    /// <summary>
    /// The platform web view's cookie store.
    /// </summary>
    public interface INativeCookieHandler
    {
        void DeleteCookies();
    }
}
